/*
 * Six mutable auto-properties, no logic; unset ones stay zero, null or false.
 */
namespace SignalGenerator
{
	class ContactID
	{
		public int cid { get; set; }
		public string msg_al { get; set; }
		public string msg_rest { get; set; }
		public int id_sig { get; set; }
		public bool has_cid { get; set; }
		public int flag { get; set; }
	}
}
