/*
 * Wraps one settable message string, null until assigned, with no other behaviour.
 */
namespace CIDGuard
{
    class UpdateInfo
    {
        public string message
        {
            get;
            set;
        }
    }
}
