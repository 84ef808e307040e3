/*
 * Three mutable classes that only carry values through auto-properties, with no validation,
 * methods or shared state; each one is internal to the assembly, since no access modifier is
 * given.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SMSGuard
{
    class UpdateInfo
    {
        public string message { get; set; }
    }

    /// <summary>
    /// Unassigned properties keep their defaults: 0 for ints, false for bools, null for strings and
    /// DateTime.MinValue for time_al. This means a zero or null cannot be told apart from a value
    /// that was never set.
    /// </summary>
    class SignalInfo
    {
        public DateTime time_al { get; set; }
        public int id_obj { get; set; }
        public int num { get; set; }
        public int id_msg { get; set; }
        public int status { get; set; }
        public string message { get; set; }
        public string zone { get; set; }
        public string area { get; set; }

        public int znum { get; set; }
        public int anum { get; set; }

        public bool has_object { get; set; }
        public bool has_message { get; set; }
        public bool has_zone { get; set; }
        public int rest_all { get; set; }

        public int alarm { get; set; }
        public string schedule { get; set; }
        public string user { get; set; }
        public int unum { get; set; }
        public bool has_user { get; set; }
        public bool has_area { get; set; }
        public int id_sig { get; set; }
    }

    class SIA
    {
        public int id { get; set; }
        public string msg_al { get; set; }
        public string msg_rest { get; set; }
        public string sia1 { get; set; }
        public string sia3 { get; set; }
        public int id_sig { get; set; }
        public bool has_cid { get; set; }
        public int flag { get; set; }
    }
}
