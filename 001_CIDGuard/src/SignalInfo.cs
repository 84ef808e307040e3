/*
 * Holds eighteen public get-and-set properties with no logic, so any caller can change any of them
 * at any time and nothing keeps their values consistent with each other.
 */
using System;

namespace CIDGuard
{
    class SignalInfo
    {
        /// <summary>
        /// Integer properties start at zero, so an unset one cannot be told apart from one
        /// explicitly set to zero.
        /// </summary>
        public Int32 flag
        {
            get;
            set;
        }
        public Int32 id_obj
        {
            get;
            set;
        }
        public Int32 num
        {
            get;
            set;
        }
        public Int32 id_msg
        {
            get;
            set;
        }
        public Int32 status
        {
            get;
            set;
        }
        /// <summary>
        /// String properties start as null until assigned.
        /// </summary>
        public String message
        {
            get;
            set;
        }
        public String zone
        {
            get;
            set;
        }
        public Int32 znum
        {
            get;
            set;
        }
        public Int32 anum
        {
            get;
            set;
        }
        /// <summary>
        /// Boolean flags start false and are not tied in code to any other property; nothing checks
        /// them against message, zone or area.
        /// </summary>
        public Boolean has_object
        {
            get;
            set;
        }
        public Boolean has_message
        {
            get;
            set;
        }
        public Boolean has_zone
        {
            get;
            set;
        }
        public Boolean has_area
        {
            get;
            set;
        }
        public Int32 rest_all
        {
            get;
            set;
        }
        public Int32 alarm
        {
            get;
            set;
        }
        public Boolean has_user
        {
            get;
            set;
        }
        public Int32 id_sig
        {
            get;
            set;
        }
        public String area
        {
            get;
            set;
        }
    }
}
