/*
 * Plain container of read-write properties; it has no logic, so nothing checks that its values
 * agree.
 */
namespace DalvoVia
{
    class ContactID
    {
        public bool has_cid { get; set; }
        public int cid { get; set; }
        public string msgAl { get; set; }
        public string msgRest { get; set; }
        public int id_sig { get; set; }
        public int flag { get; set; }
    }
}
