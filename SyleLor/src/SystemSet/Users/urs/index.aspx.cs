/*
 * Lists users filtered by role, one pager page at a time, and handles per-row commands. Each row
 * command names the user in CommandName and picks the action by a numeric CommandArgument; the
 * list is rebound after the action. Row binding chooses the status icon and which link buttons
 * show. The role filter and the pager both feed Bind, which slices the full list into the current
 * page.
 */
using System;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.SystemSet.Users.urs
{
    public class index : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList RoleId;
        protected System.Web.UI.WebControls.Button SearchBtn;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Repeater RepMain;
        protected System.Web.UI.WebControls.Literal PageInfo;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.RepMain.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.RepMain.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(RepMain_ItemDataBound);
            if (!IsPostBack)
            {
                Show_RoleDropdown();
                Bind();
            }
        }

        /// <summary>
        /// Argument 0 calls Set_UserAction, 1 sets the password to the MD5 hash of an empty string,
        /// and 2 deletes the user. Other numbers only rebind, and a non-numeric argument makes
        /// int.Parse throw.
        /// </summary>
        private void RepMain_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {
            switch (int.Parse(e.CommandArgument.ToString()))
            {
                case 0:
                    IxriZa.DAL.Users.Set_UserAction(e.CommandName.Trim());
                    break;
                case 1:
                    IxriZa.DAL.Users.Set_UserPwd(e.CommandName.Trim(), System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(string.Empty, "MD5"));
                    ShowMsgModal("密码修改成功！");
                    break;
                case 2:
                    IxriZa.DAL.Users.User_Delete(e.CommandName.Trim());
                    break;
            }
            // Rebinding after every command makes the list show the change.
            Bind();
        }

        private void RepMain_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                int Act = ((UsersEntity)e.Item.DataItem).Act;
                int IsAdmin = ((UsersEntity)e.Item.DataItem).isAdmin;
                // Act 0 gets the enable image; any other value gets the disable image.
                if (Act == 0)
                {
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                }
                else
                {
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                }

                // Admin rows hide LinkButton2 and show LinkButton1 only when the current user is
                // an admin. Non-admin rows leave LinkButton1 as the markup sets it.
                if (IsAdmin != 1)
                {
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton2")).Visible = true;
                }
                else
                {
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton2")).Visible = false;
                    ((System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton1")).Visible = (this.isAdmin == true); 
                }
            }
        }

        protected void SearchBtn_Click(object sender, EventArgs e)
        {
            this.Bind();
        }

        protected void Bind()
        {
            UsersCollection userList = new UsersCollection();
            // The "all" placeholder added by Show_RoleDropdown loads every user. Any other value
            // must parse as a role id.
            if (RoleId.SelectedValue == "all")
                userList = IxriZa.DAL.Users.Get_UserList();
            else
                userList = IxriZa.DAL.Users.Get_UserList(Convert.ToInt32(RoleId.SelectedValue));
            
            System.Collections.ArrayList userList_EntPager = null;
            AspNetPager1.RecordCount = userList.Count;
            if (AspNetPager1.RecordCount == 0)
                AspNetPager1.CurrentPageIndex = 0;
            // CurrentPageIndex is 1-based. With PageSize 20 and 45 users, page 2 takes this branch
            // (40 < 45) and gets GetRange(20, 20). Page 3 falls to the else branch with count 45 −
            // 40 = 5, giving GetRange(40, 5).
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                userList_EntPager = userList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                // An exactly full last page also lands here: with PageSize 20 and 40 users, page 2
                // gives 40 − 20 = 20.
                int PageRecordCount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                userList_EntPager = userList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), PageRecordCount);
            }

            RepMain.DataSource = userList_EntPager;
            RepMain.DataBind();
        }

        public void Show_RoleDropdown()
        {
            RoleCollection roleList = Role.Get_RoleList();
            foreach (RoleEntity roleInfo in roleList)
            {
                System.Web.UI.WebControls.ListItem newlistItem = new System.Web.UI.WebControls.ListItem();
                newlistItem.Value = roleInfo.RoleId.ToString();
                newlistItem.Text = roleInfo.RoleName;
                RoleId.Items.Add(newlistItem);
            }
            // Inserted after the roles load, so it is always the first item and the default
            // selection on first load.
            RoleId.Items.Insert(0, new System.Web.UI.WebControls.ListItem("所有角色", "all"));
        }

        public void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index must be stored before Bind runs, because Bind slices by
            // CurrentPageIndex.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            Bind();
        }
    }
}
