/*
 * Mutable class of seven auto-properties with no logic; as a reference type, assignments share one
 * instance.
 */
namespace SignalGenerator
{
	class Radio
	{
		public int id { get; set; }
		public int code_al { get; set; }
		public int code_rest { get; set; }
		public string msg_al { get; set; }
		public string msg_rest { get; set; }
		public bool has_message { get; set; }
		public int flag { get; set; }
	}
}
