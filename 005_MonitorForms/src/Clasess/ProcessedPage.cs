namespace Monitor.Clasess
{
    /// <summary>
    /// A page of a report already shown: its number and the first and last dates it covers.
    /// </summary>
    public class ProcessedPage
    {
        public long PageNumber { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
    }
}
