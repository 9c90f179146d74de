/*
 * Adds a new website record from a form, can make it the only default site, and creates a folder
 * for it under the application root. On first load Set_Control fills the template list, registers
 * the text fields with the base class's validation setup, and proposes a sort number one past the
 * current site count. On submit OkBtn_Click collects the fields into parallel value and
 * column-name arrays for WebSite.Add. When the default box is checked, it clears DefaultSite on
 * every row and then sets it on the row whose SiteVer matches the new one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class AddSite : IxriZa.WebPage.FrmControl
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox txt_SiteVer;
        protected System.Web.UI.WebControls.TextBox txt_VerName;
        protected System.Web.UI.WebControls.TextBox txt_SiteName;
        protected System.Web.UI.WebControls.TextBox txt_SiteTitle;
        protected System.Web.UI.WebControls.TextBox txt_MateKey;
        protected System.Web.UI.WebControls.TextBox txt_MateDesc;
        protected System.Web.UI.HtmlControls.HtmlTextArea txt_CopyRight;
        protected System.Web.UI.WebControls.CheckBox chx_Default;
        protected System.Web.UI.WebControls.CheckBox chx_Act;
        protected System.Web.UI.WebControls.TextBox txt_SortNo;
        protected System.Web.UI.WebControls.DropDownList drp_TempList;
        protected System.Web.UI.WebControls.Button OkBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request so the postback click is raised.
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (Page.IsPostBack == false)
            {
                Set_Control();
            }
        }
        private void OkBtn_Click(object sender, EventArgs e)
        {
            var model = new SyleLor.BLL.SiteBLL.WebSite();
            // Checkbox states are stored as the strings "1" and "0".
            int DefaultSite = chx_Default.Checked == true ? 1 : 0;
            int SiteAct = chx_Act.Checked == true ? 1 : 0;
            string[] Item_Value = {
                                      txt_SiteVer.Text.Trim().ToLower(),
                                      txt_VerName.Text.Trim(),
                                      txt_SiteName.Text.Trim(),
                                      txt_SiteTitle.Text.Trim(),
                                      txt_MateKey.Text.Trim(),
                                      txt_MateDesc.Text.Trim(),
                                      Request.Form.Get("txt_CopyRight"),
                                      DefaultSite.ToString(),
                                      txt_SortNo.Text.Trim(),SiteAct.ToString(),
                                      drp_TempList.SelectedValue
                                  };
            string[] Item_Name = { "SiteVer", "VerName", "SiteName", "SiteTitle", "MateKey", "MateDesc", "CopyRight", "DefaultSite", "SortNO", "SiteACT", "TempID" };
            model.Add(Item_Value, Item_Name);
            // Clearing every row and then setting the new one keeps a single default site. The
            // match works because SiteVer is trimmed and lower-cased both when stored and when
            // looked up here.
            if (DefaultSite == 1)
            {
                //新站点为默认站点时，其它站点不再默认
                Access acc = new Access();
                acc.ExecuteSql("update WebSite set DefaultSite=0");
                // Sets DefaultSite to 1 on the row whose SiteVer equals the new site's version
                // string.
                acc.DataUpdate("WebSite", "SiteVer", txt_SiteVer.Text.Trim().ToLower(), new string[] { "1" }, "DefaultSite");
            }
            base.ShowMsgModal("增加成功！", "parent.document.location.reload();");
            // The folder uses the same trimmed, lower-cased SiteVer, so " Abc " becomes ~/abc.
            IxriZa.Common.Funcs.CreateDir(Server.MapPath("~/" + txt_SiteVer.Text.Trim().ToLower()));
        }

        /// <summary>
        /// 绑定模板列表
        /// </summary>
        private void ShowDrpTempList()
        {
            // Only templates of the HomePage type are offered for a new site.
            var TempList = Templates.GetTemplatesItems(Templates.TempType.HomePage);
            foreach (IxriZa.Entities.Template_Ent item in TempList)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = item.TempID.ToString();
                Item.Text = item.TempName;
                drp_TempList.Items.Add(Item);
            }
            // When no template is chosen, the placeholder value "0" is submitted as TempID.
            drp_TempList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择模板", "0"));
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        private void Set_Control()
        {
            ShowDrpTempList();
            // Form_Item and Form_Control pair by position: each string holds a label and, after
            // "~", a rule name such as noChinese or int, and it applies to the control at the same
            // index.
            string[] Form_Item = { "网站版本~noChinese!", "版本别名~!", "网站名称~!", "网站标题~!", "Meta关键字~!", "Meta注解~!", "排序~int!" };
            Control[] Form_Control = { txt_SiteVer, txt_VerName, txt_SiteName, txt_SiteTitle, txt_MateKey, txt_MateDesc, txt_SortNo };
            base.Set_Control(Form_Item, Form_Control);
            string[] GetItem = { "SiteID" };
            // The proposed sort number is the count of sites returned plus one, so 4 existing
            // sites give 5.
            int SortNO = IxriZa.DAL.WebSite.Get_WebSiteList(GetItem).Count + 1;
            txt_SortNo.Text = SortNO.ToString();
        }
    }
}
