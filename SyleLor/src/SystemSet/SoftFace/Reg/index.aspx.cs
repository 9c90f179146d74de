/*
 * Edits the registration and unit details. The first load copies the stored record into eleven
 * text boxes but leaves the registration-code box blank. The button saves all eleven trimmed
 * values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.WebPage;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Reg
{
    public partial class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                Get_UnitInfo();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Values and Keys are parallel arrays of eleven entries each. The i-th text box is
            // stored under the i-th key, so both arrays must be reordered together.
            string[] Values = new string[] { 
            this.WebTitle.Text.Trim()
            ,this.SoftName.Text.Trim()
            ,this.UNIT_NAME.Text.Trim()
            ,this.TEL_NO.Text.Trim()
            ,this.FAX_NO.Text.Trim()
            ,this.POST_NO.Text.Trim()
            ,this.ADDRESS.Text.Trim()
            ,this.EMAIL.Text.Trim()
            ,this.HTTP_URL.Text.Trim()
            ,this.IBM_CODE.Text.Trim()
            ,this.REG_CODE.Text.Trim()
            };
            string[] Keys = new string[] { 
                "WEBTITLE"
                ,"SOFTNAME"
                ,"COMNAME"
                ,"TEL"
                ,"FAX"
                ,"ZIP"
                ,"ADDRESS"
                ,"EMAIL"
                ,"URL"
                ,"IBM_CODE"
                ,"REG_CODE"
            };
            // A success message appears only when Update returns a positive number; otherwise the
            // click ends with no message.
            int result = Regedit.Update(Values, 1, Keys);
            if (result > 0)
            {
                this.ShowMsgModal("更新成功！");
            }
        }

        private void Get_UnitInfo()
        {
            UserUnit UserInfo = Regedit.Get_UnitInfo();
            this.WebTitle.Text = UserInfo.WEBTITLE;
            this.SoftName.Text = UserInfo.SOFTNAME;
            this.UNIT_NAME.Text = UserInfo.COMNAME;
            this.TEL_NO.Text = UserInfo.TEL;
            this.FAX_NO.Text = UserInfo.FAX;
            this.POST_NO.Text = UserInfo.ZIP;
            this.ADDRESS.Text = UserInfo.ADDRESS;
            this.EMAIL.Text = UserInfo.EMAIL;
            this.HTTP_URL.Text = UserInfo.URL;
            this.IBM_CODE.Text = UserInfo.IBM_CODE;
            // The stored registration code is not shown, so a save writes whatever is typed into
            // this box, or an empty value if it is left untouched.
            this.REG_CODE.Text = "";
        }
    }
}
