/*
 * Holds a single read-write message string, which is null until something assigns it.
 */
namespace DalvoVia
{
    class UpdateInfo
    {
        public string message { get; set; }
    }
}
