/*
 * Edits one website record, identified by the SiteId query value. The first load fills the fields
 * and the home-page template list. A save writes the fields back by key and ensures a directory
 * named after the site version exists. Marking the site as default first clears the default flag
 * on every site.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using IxriZa.WebPage;
using IxriZa.Common;

using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class SiteEdit : FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The click handler is attached on every request; loading happens only on the first.
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                Set_Control();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            int DefaultSite = this.chx_Default.Checked ? 1 : 0;
            // All sites are reset to non-default before the update below sets this one, so at most
            // the edited site keeps the flag.
            if (DefaultSite == 1)
            {
                Access acc = new Access();
                acc.ExecuteSql("update WebSite set DefaultSite=0");
                acc.Dispose();
            }
            int SiteACT = this.chx_Act.Checked ? 1 : 0;
            string[] values = new string[]
            {
                txt_VerName.Text.Trim(),
                txt_SiteName.Text.Trim(),
                txt_SiteTitle.Text.Trim(),
                txt_MateKey.Text.Trim(),
                txt_MateDesc.Text.Trim(),
                Request.Form.Get("txt_CopyRight"),
                DefaultSite.ToString(),
                txt_SortNo.Text.Trim(),
                SiteACT.ToString(),
                drp_TempList.SelectedValue
            };
            // The keys pair index by index with the values above.
            string[] keys = new string[] { "VerName", "SiteName", "SiteTitle", "MateKey", "MateDesc", "CopyRight", "DefaultSite", "SortNO", "SiteACT", "TempID" };
            WebSite.Update(values, Convert.ToInt32(Request.QueryString.Get("SiteId")), keys);
            ShowMsgModal("设置成功！");
            // Creates a folder under the application root named after the lowercased SiteVer shown
            // on the page.
            Funcs.CreateDir(Server.MapPath("~/" + lit_SiteVer.Text.Trim().ToLower()));
        }

        private void Set_Control()
        {
            string[] ctlList = new string[] { "版本别名~!", "网站名称~!", "网站标题~!", "Meta关键字~!", "Meta注解~!", "排序~int!" };
            Set_Control(ctlList, new object[] { txt_VerName, txt_SiteName, txt_SiteTitle, txt_MateKey, txt_MateDesc, txt_SortNo });

            // Rules are applied before the fields are filled from the record.
            GetSite(Request.QueryString.Get("SiteId"));
        }

        private void GetSite(string SiteId)
        {
            WebSite_ent site = WebSite.Get_WebSite_Info(Convert.ToInt32(SiteId));
            this.lit_SiteVer.Text = site.SiteVer;
            txt_VerName.Text = site.VerName;
            this.txt_SiteName.Text = site.SiteName;
            this.txt_SiteTitle.Text = site.SiteTitle;
            this.txt_MateKey.Text = site.MateKey;
            this.txt_MateDesc.Text = site.MateDesc;
            this.txt_CopyRight.Value = site.CopyRight;
            this.chx_Default.Checked = site.DefaultSite == 1;
            this.chx_Act.Checked = site.SiteACT == 1;
            this.txt_SortNo.Text = site.SortNO.ToString();
            ShowDrpTempList();
            this.drp_TempList.SelectedValue = site.TempID.ToString();
        }

        private void ShowDrpTempList()
        {
            // Loads home-page templates. The list is not cleared, since this runs only on the
            // first load.
            TempCollection Items = Templates.GetTemplatesItems(Templates.TempType.HomePage);
            foreach (Template_Ent temp in Items)
            {
                ListItem item = new ListItem();
                item.Value = temp.TempID.ToString();
                item.Text = temp.TempName;
                if (temp.DefaultAct == 1) item.Selected = true;
                this.drp_TempList.Items.Add(item);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
