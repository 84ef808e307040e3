/*
 * Declares plain value-type records, each made of public auto-properties with no behaviour,
 * grouping integer ids and flags with text and, in one case, a price. Because they are structs,
 * assigning or passing one copies it, so changing a copy leaves the original as it was. A default
 * instance holds zero in every number and null in every string.
 */
namespace Monitor.Forms
{
    public struct GetRegionsStruct
    {
        public int id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// active is an int rather than a bool, so any integer value can be stored here.
        /// </summary>
        public int active { get; set; }
    }

    public struct GetStatusesStruct
    {
        public int id { get; set; }
        public string name { get; set; }
        public int active { get; set; }
        public int play { get; set; }
    }

    public struct GetTechStruct
    {

        public int id { get; set; }
        public int id_master { get; set; }
        public string info { get; set; }
        public int active { get; set; }
        /// <summary>
        /// price is a double, so a value such as 0.1 is held only approximately.
        /// </summary>
        public double price { get; set; }
    }

    public struct GetSignalStruct
    {
        public int id { get; set; }
        public int code_al { get; set; }
        public string msg_al { get; set; }
        public int code_rest { get; set; }
        public string msg_rest { get; set; }
        public string msg_type { get; set; }
        public int test_flag { get; set; }
        public int rest_all { get; set; }
        public int play_alarm { get; set; }
        public int restore_after { get; set; }
        public int restore_time { get; set; }
        public int schedule { get; set; }
    }

    public struct GetContactIDStruct
    {
        public int cid { get; set; }
        /// <summary>
        /// Unlike its neighbours, msg_al is a public field, not a property, and it is separate
        /// storage from the msgAl string property.
        /// </summary>
        public int msg_al;
        public string msgAl { get; set; }
        public string msgRest { get; set; }
        public int id_sig { get; set; }
        public string sia1 { get; set; }
        public string sia3 { get; set; }
    }

    public struct GetSIAStruct
    {
        public int id { get; set; }
        public string msg_al { get; set; }
        public string msg_rest { get; set; }
        public int id_sig { get; set; }
        public string sia1 { get; set; }
        public string sia3 { get; set; }
    }

    public struct GetFrontelStruct
    {
        public int id { get; set; }
        public string al_msg { get; set; }
        public string rest_msg { get; set; }
        public int id_sig { get; set; }
        public string al_code { get; set; }
        public string rest_code { get; set; }
    }

    public struct GetSignalsParametersStruct
    {
        public int id { get; set; }
        public int id_sig { get; set; }
        public string sound { get; set; }
        public string image { get; set; }
        /// <summary>
        /// Both colours are plain ints, and nothing here limits their range.
        /// </summary>
        public int al_color { get; set; }
        public int rest_color { get; set; }
    }
}
