/*
 * Holds one administrator record as a plain bag of get/set properties on top of BaseEntity. Each
 * property reads and writes only its own private field, with no checks or conversion, so values
 * such as UserPwd come back exactly as they were assigned.
 */
namespace IxriZa.Entities
{
    /// <summary>
    /// 管理员实体表
    /// </summary>
    public class UsersEntity : BaseEntity
    {
        private string userid;
        private string username;
        private string userpwd;
        private string yourname;
        private string email;
        /// <summary>
        /// UserRole and RoleNameList are separate strings, and nothing here keeps the role ID list
        /// and the role name list matching each other.
        /// </summary>
        private string userrole;
        private string rolenamelist;
        /// <summary>
        /// isadmin and act are ints, so any integer is stored, and which values mean yes is left to
        /// the code that sets them.
        /// </summary>
        private int isadmin;
        private int act;

        public string UserId
        {
            set { userid = value; }
            get { return userid; }
        }
        public string UserName
        {
            set { username = value; }
            get { return username; }
        }
        public string UserPwd
        {
            set { userpwd = value; }
            get { return userpwd; }
        }
        public string YourName
        {
            set { yourname = value; }
            get { return yourname; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        /// <summary>
        /// 角色ID列表
        /// </summary>
        public string UserRole
        {
            set { userrole = value; }
            get { return userrole; }
        }
        public string RoleNameList
        {
            set { rolenamelist = value; }
            get { return rolenamelist; }
        }
        /// <summary>
        /// 是否为系统管理员
        /// </summary>
        public int isAdmin
        {
            set { isadmin = value; }
            get { return isadmin; }
        }
        public int Act
        {
            set { act = value; }
            get { return act; }
        }



    }
}
