/*
 * Holds one record's values as plain data. Each public property reads and writes its own private
 * field with no checks, conversion or side effects, so what is stored is exactly what the caller
 * set. Nothing is loaded or saved here, and filling and reading the object is left to the code
 * that uses it alongside BaseEntity.
 */
using System.Data.SqlClient;
using IxriZa.Collection.Product; 
using IxriZa.Entities; 
namespace IxriZa.Entities.Product 
{ 
    public class ProLB_Ent: BaseEntity
    { 
        /// <summary>
        /// The constructor sets nothing, so the int properties start at 0 and the string and
        /// collection properties start at null until assigned.
        /// </summary>
        public ProLB_Ent() {}
        private int lbID; 
        public int LbID 
        { 
            set{ lbID=value;} 
            get{return lbID;} 
        } 
        private int parentID; 
        public int ParentID 
        { 
            set{ parentID=value;} 
            get{return parentID;} 
        } 
        private string lbName; 
        public string LbName 
        {
            set{ lbName=value;} 
            get{return lbName;} 
        } 
        private string lbIMG; 
        public string LbIMG 
        { 
            set{ lbIMG=value;} 
            get{return lbIMG;}
        } 
        private int typeID; 
        public int TypeID 
        { 
            set{ typeID=value;} 
            get{return typeID;} 
        } 
        private int siteID; 
        public int SiteID 
        { 
            set{ siteID=value;}
            get{return siteID;}
        } 
        private int menuID; 
        public int MenuID 
        { 
            set{ menuID=value;} 
            get{return menuID;}
        } 
        private int sortNo; 
        public int SortNo 
        {
            set{ sortNo=value;}
            get{return sortNo;}
        } 
        /// <summary>
        /// IsTJ is an int rather than a bool, so any value, not just 0 or 1, is kept as given.
        /// </summary>
        private int isTJ; 
        public int IsTJ 
        { 
            set{ isTJ=value;} 
            get{return isTJ;} 
        } 
        private string alias; 
        public string Alias 
        { 
            set{ alias=value;} 
            get{return alias;} 
        } 
        private string mateKey; 
        public string MateKey 
        { 
            set{ mateKey=value;} 
            get{return mateKey;} 
        } 
        private string mateDesc; 
        public string MateDesc 
        { 
            set{ mateDesc=value;} 
            get{return mateDesc;} 
        } 
        private string typeName; 
        public string TypeName 
        { 
            set{ typeName=value;} 
            get{return typeName;} 
        } 
        /// <summary>
        /// Nothing here creates Fields1 or Fields2. Reading either before its setter runs gives
        /// null, so callers must check or assign it before iterating.
        /// </summary>
        private ProductField1Collection fields1; 
        public ProductField1Collection Fields1 
        { 
             set{ fields1=value;}
             get{return fields1;}
        } 
        private ProductField2Collection fields2; 
        public ProductField2Collection Fields2 
        { 
            set{ fields2=value;} 
            get{return fields2;}
        }

        private int tempID; 
        /// <summary> 
        /// 前台模板ID
        /// </summary> 
        public int TempID 
        { 
            set{ tempID=value;} 
            get{return tempID;} 
        } 
    } 
   
}
