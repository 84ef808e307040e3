/*
 * Mutable class of fifteen auto-properties and one public field, holding no logic.
 */
namespace SignalGenerator
{
	class SignalInfo
	{
		/// <summary>
		/// Unlike every other member, flag is a field, so it can be passed by ref, which a property
		/// cannot.
		/// </summary>
		public int flag;



		/// <summary>
		/// Holds DateTime.MinValue until assigned.
		/// </summary>
		public System.DateTime time_al { get; set; }
		public int id_obj { get; set; }
		public int num { get; set; }
		public int id_msg { get; set; }
		public int status { get; set; }
		public string message { get; set; }
		public string zone { get; set; }
		public int znum { get; set; }
		public bool has_object { get; set; }
		public bool has_message { get; set; }
		public bool has_zone { get; set; }
		public int rest_all { get; set; }
		public int alarm { get; set; }
		public bool has_user { get; set; }
		public int id_sig { get; set; }


    }
}
