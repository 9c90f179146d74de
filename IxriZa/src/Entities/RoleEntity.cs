/*
 * Holds a role's id, name and run code as plain get/set properties on a BaseEntity subclass; no
 * setter checks its value.
 */
using System.Web;
using System.Web.UI;
using System.Xml.Xsl;

namespace IxriZa.Entities{
	public class RoleEntity : BaseEntity{
		/// <summary>
		/// RoleId reads 0 until a value is assigned.
		/// </summary>
		private int roleId=0;
		private string roleName;
		private string runCode;

		public int RoleId{
			get{
				return roleId;
			}
			set{
				this.roleId=value;
			}
		}

		public string RoleName{
			get{
				return roleName;
			}
			set{
				this.roleName=value;
			}
		}
		
		public string RunCode{
			get{
				return runCode;
			}
			set{
				this.runCode=value;
			}
		}
	}
	
}
