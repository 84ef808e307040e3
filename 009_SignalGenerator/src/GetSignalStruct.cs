/*
 * Five-property value type; its default instance holds zero ints and null strings.
 */
namespace SignalGenerator
{
    public struct GetSignalStruct
    {
        public int id{get;set;}
        public int code_al { get; set; }
        public string msg_al { get; set; }
        public int code_rest{get; set; }
        public string msg_rest { get; set; }
    }
}
