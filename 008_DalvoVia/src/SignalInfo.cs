/*
 * Plain container of read-write properties with no logic; the boolean has_ flags sit beside the
 * values, and nothing here keeps each flag in step with its value.
 */
namespace DalvoVia
{
    class SignalInfo
    {
        public int id_obj { get; set; }
        public int num { get; set; }
        public int id_msg { get; set; }
        public int status { get; set; }        
        public string message { get; set; }
        /// <summary>
        /// zone and area also have number forms, znum and anum, which are set independently of the
        /// text.
        /// </summary>
        public string zone { get; set; }
        public string area { get; set; }
        public int znum { get; set; }
        public int anum { get; set; }

        public bool has_object { get; set; }
        public bool has_message { get; set; }
        public bool has_zone { get; set; }
        public int rest_all { get; set; }
        public int alarm { get; set; }
        public bool has_user { get; set; }
        public bool has_area { get; set; }
        public int id_sig { get; set; }
    }
}
