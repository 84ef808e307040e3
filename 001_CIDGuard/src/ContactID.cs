/*
 * Holds five public get-and-set properties with no logic or validation; a new instance has has_cid
 * false, cid and id_sig zero, and both strings null.
 */
using System;

namespace CIDGuard
{
    class ContactID
    {
        public Boolean has_cid
        {
            get;
            set;
        }
        public int cid
        {
            get;
            set;
        }
        public String msgAl
        {
            get;
            set;
        }
        public String msgRest
        {
            get;
            set;
        }
        public Int32 id_sig
        {
            get;
            set;
        }
    }
}
