/*
 * Mutable class sharing five property names with GetSIAStruct, plus cid, has_cid and flag; it
 * holds no logic.
 */
namespace SignalGenerator
{
	class SIA
	{
		public int cid { get; set; }
		public string msg_al { get; set; }
		public string msg_rest { get; set; }
		public string sia1 { get; set; }
		public string sia3 { get; set; }
		public int id_sig { get; set; }
		public bool has_cid { get; set; }
		public int flag { get; set; }
	}
}
