namespace Monitor.Clasess
{
    /// <summary>
    /// A page of a report already shown: its number, the first and last dates it covers and the
    /// rows at its first date that the page before showed.
    /// </summary>
    public class ProcessedPage
    {
        public long PageNumber { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int Skip { get; set; }
    }
}
