/*
 * Declares data-only types made of auto-implemented properties with no methods, so there is no
 * logic, shared state or required call order here. Values are set and read by other code.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using MySql.Data.MySqlClient;
using System.Net.NetworkInformation;

namespace GarviRen
{
    class UpdateInfo
    {
        public String message { get; set; }
    }

    /// <summary>
    /// Each has_* flag is a separate bool next to the value it sits beside. Setting has_object,
    /// has_message, has_zone or has_user never changes the matching value, and setting a value
    /// never sets its flag.
    /// </summary>
    class SignalInfo
    {
        public DateTime time_al { get; set; }
        public int id_obj { get; set; }
        public int num { get; set; }
        public int id_msg { get; set; }
        public int status { get; set; }
        public String message { get; set; }
        public String zone { get; set; }
        public int znum { get; set; }
        public bool has_object { get; set; }
        public bool has_message { get; set; }
        public bool has_zone { get; set; }
        public int rest_all { get; set; }
        public int alarm { get; set; }
        public String schedule { get; set; }
        public String user { get; set; }
        public int unum { get; set; }
        public bool has_user {get; set;}
        public int id_sig { get; set; }
    }

    /// <summary>
    /// Being a struct, assigning or passing it copies every property. The from/to strings default
    /// to null, and no time format is enforced.
    /// </summary>
    public struct GetScheduleDataStruct
    {
        public UInt32 id_object { get; set; }
        public string mon_from { get; set; }
        public string mon_to { get; set; }
        public string tue_from { get; set; }
        public string tue_to { get; set; }
        public string wed_from { get; set; }
        public string wed_to { get; set; }
        public string thu_from { get; set; }
        public string thu_to { get; set; }
        public string fri_from { get; set; }
        public string fri_to { get; set; }
        public string sat_from { get; set; }
        public string sat_to { get; set; }
        public string sun_from { get; set; }
        public string sun_to { get; set; }
    }

    /// <summary>
    /// Like SignalInfo, has_cid is independent of cid. Both default to false and 0 until something
    /// sets them.
    /// </summary>
    class SIA
    {
        public int cid { get; set; }
        public String msg_al { get; set; } 
        public String msg_rest { get; set; }
        public String sia1 { get; set; }
        public String sia3 { get; set; }
        public int id_sig { get; set; }
        public bool has_cid { get; set; }
        public int flag { get; set; }
    }
}
