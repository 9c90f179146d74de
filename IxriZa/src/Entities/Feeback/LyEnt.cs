/*
 * Holds one record as plain data for the BaseEntity hierarchy: each public property reads and
 * writes its own private field with no checks, conversion or side effects, so whatever a caller
 * stores, null strings included, comes back unchanged.
 */
using System;

namespace IxriZa.Entities.Feeback
{
    public class LyEnt:BaseEntity
    {
        /// <summary>
        /// The empty constructor assigns nothing, so until set, the int properties read 0, the
        /// string properties read null and both DateTime properties read DateTime.MinValue.
        /// </summary>
        public LyEnt()
        {
           
        }
        /// <summary>
        /// Each field is reached only through the property below that differs from it mostly by
        /// letter case, so Lyid backs LyID and attn backs Attn.
        /// </summary>
        private int Lyid;  
        private int Lbid;   
        private int Siteid; 
        private string Cname;   
        private string attn;    
        private string tel; 
        private string fax; 
        private string email;   
        private string addr;    
        private string Lytitle; 
        private string Lycontent;   
        private string Recontent;   
        /// <summary>
        /// No order is enforced between LyTime and ReTime; either may be set alone or left at
        /// DateTime.MinValue.
        /// </summary>
        private DateTime Lytime;
        private DateTime Retime;
        /// <summary>
        /// Stored as a raw string with no format check.
        /// </summary>
        private string ip;  
 
        public int LyID
        {
            get { return Lyid; }
            set { Lyid = value; }
        }
        public int LbID
        {
            get { return Lbid; }
            set { Lbid = value; }
        }
        public int SiteID
        {
            get { return Siteid; }
            set { Siteid = value; }
        }
        public string CName
        {
            get { return Cname; }
            set { Cname = value; }
        }
        public string Attn
        {
            get { return attn; }
            set { attn = value; }
        }
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string Addr
        {
            get { return addr; }
            set { addr = value; }
        }
        public string LyTitle
        {
            get { return Lytitle; }
            set {Lytitle = value;}
        }
        public string LyContent
        {
            get { return Lycontent; }
            set { Lycontent = value;}
        }
        public string ReContent
        {
            get { return Recontent; }
            set { Recontent = value;  }
        }
        public DateTime LyTime
        {
            get { return Lytime; }
            set { Lytime = value; }
        }
        public DateTime ReTime
        {
            get { return Retime; }
            set { Retime = value; }
        }
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }

    }
}
