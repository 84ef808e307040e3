/*
 * Four-property value type; assignment copies it, so editing a copy leaves the original.
 */
namespace SignalGenerator
{
    public struct GetContactIDStruct
    {
        public int cid { get; set; }
        public string msgAl { get; set; }
        public string msgRest { get; set; }
        public int id_sig { get; set; }
    }
}
