/*
 * Stores a set of text values as plain data. Each upper-case property wraps one private string
 * field and passes values through unchanged.
 */
using System.Data.SqlClient; 

namespace IxriZa.Entities 
{ 
    public class UserUnit: BaseEntity
    { 
        /// <summary>
        /// The empty constructor leaves every field null, so any property not explicitly set reads
        /// back as null rather than an empty string.
        /// </summary>
        public UserUnit() {}
        /// <summary>
        /// ID is kept as a string, so no numeric parsing or range check applies to it.
        /// </summary>
        private string id; 
        public string ID 
        { 
            set{ id=value;} 
            get{return id;} 
        } 
        private string webTitle; 
        public string WEBTITLE 
        { 
            set{ webTitle=value;} 
            get{return webTitle;} 
        } 
        private string softName; 
        public string SOFTNAME 
        { 
            set{ softName=value;} 
            get{return softName;} 
        } 
        private string comName; 
        public string COMNAME 
        { 
            set{ comName=value;} 
            get{return comName;} 
        } 
        /// <summary>
        /// TEL, FAX, ZIP, EMAIL and URL are stored as given, with no format, length or trimming
        /// rule applied, so any such rule must be applied by the code that sets them.
        /// </summary>
        private string tel; 
        public string TEL 
        { 
            set{ tel=value;} 
            get{return tel;} 
        } 
        private string fax; 
        public string FAX 
        { 
            set{ fax=value;} 
            get{return fax;} 
        } 
        private string zip; 
        public string ZIP 
        { 
            set{ zip=value;} 
            get{return zip;} 
        } 
        private string email; 
        public string EMAIL 
        { 
            set{ email=value;} 
            get{return email;} 
        } 
        private string address; 
        public string ADDRESS 
        { 
            set{ address=value;} 
            get{return address;} 
        } 
        private string url; 
        public string URL 
        { 
            set{ url=value;} 
            get{return url;} 
        } 
        private string ibmCode; 
        public string IBM_CODE 
        { 
            set{ ibmCode=value;}
            get{return ibmCode;}
        } 
        private string regCode;
        public string REG_CODE 
        { 
            set{ regCode=value;}
            get{return regCode;} 
        } 

    } 
}
