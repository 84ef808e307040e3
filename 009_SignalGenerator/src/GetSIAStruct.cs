/*
 * Six-property value type without logic; assignment copies it, so edits to a copy leave the
 * original untouched.
 */
namespace SignalGenerator
{
    public struct GetSIAStruct
    {
        public int id{get;set;}
		public string msg_al { get; set; }
		public string msg_rest { get; set; }
		public int id_sig { get; set; }
		public string sia1 { get; set; }
		public string sia3 { get; set; }
    }
}
