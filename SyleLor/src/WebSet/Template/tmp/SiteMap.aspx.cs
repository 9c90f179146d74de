/*
 * Lists the templates of type Templates.TempType.SiteMap for one site and lets the user act on a
 * row. On the first request the current path and query go to Save_TempUrl, the site drop-down is
 * filled and preselected with DefaultSite, and the repeater is bound for that site. A site change
 * or a row command rebinds the repeater. Each data row looks up its site name and sets its image
 * and button from its DefaultAct flag. Handlers are attached on every load because wiring is not
 * kept across requests.
 */
using System;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public class SiteMap : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Repeater RepMain;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected string TypeId = System.Web.HttpContext.Current.Request.QueryString.Get("TypeId");
        protected void Page_Load(object sender, EventArgs e)
        {

            this.RepMain.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.RepMain_ItemDataBound);
            this.RepMain.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(this.RepMain_ItemCommand);
            this.drp_SiteList.SelectedIndexChanged += new System.EventHandler(this.drp_SiteList_SelectedIndexChanged);  

            if (!this.IsPostBack)
            {
                this.Save_TempUrl(Request.Url.PathAndQuery);
                // Filling the site list comes first, since repMain_Bind converts
                // drp_SiteList.SelectedValue to an int and an empty list would give unconvertible
                // empty text.
                this.ShowSiteDrp();
                this.repMain_Bind();
            }
        }

        private void drp_SiteList_SelectedIndexChanged(Object sender, System.EventArgs e)
        {
            this.repMain_Bind();
        }
        private void RepMain_ItemCommand(Object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
        {

            // CommandArgument chooses the action and CommandName names the template: 0 calls
            // SetTempDefaultAct for the SiteMap type, 1 deletes the template, and any other number
            // just rebinds.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.SiteMap);
                    break;
                case 1:
                    Templates.TempDelete(e.CommandName);
                    break;
            }
            this.repMain_Bind();
        }

        private void RepMain_ItemDataBound(Object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // isItem is true for header, footer and separator rows, so the block runs only for
            // Item and AlternatingItem rows, whose DataItem is a Template_Ent.
            bool isItem = (e.Item.ItemType != System.Web.UI.WebControls.ListItemType.Item && e.Item.ItemType != System.Web.UI.WebControls.ListItemType.AlternatingItem);
            if (!isItem)
            {
                int _siteId = ((Template_Ent)e.Item.DataItem).SiteID;
                string _SiteName;
                string[] strfield={"SiteName"};
                // One lookup per data row, requesting only the SiteName column.
                _SiteName = WebSite.Get_WebSite_Info(_siteId,strfield).SiteName;
                ((System.Web.UI.WebControls.Literal)e.Item.FindControl("lit_SiteName")).Text = _SiteName;
                int _status = ((Template_Ent)e.Item.DataItem).DefaultAct;
                // isItem is reused for DefaultAct equal to 1; a row with 1 gets enable.gif and a
                // disabled Button1, a row with 0 gets disable.gif and an enabled Button1.
                isItem = _status == 1;
                if (isItem)
                {
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl+"/SyleLor_Manager/images/enable.gif";
                    ((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled = false;
                }
                else
                {
                    ((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl + "/SyleLor_Manager/images/disable.gif"; 
                }
            }
        }

        private void repMain_Bind()
        {
            // Site 0 from the placeholder is sent to GetTemplatesItems unchanged.
            RepMain.DataSource = Templates.GetTemplatesItems(Templates.TempType.SiteMap, Convert.ToInt32(drp_SiteList.SelectedValue));
            RepMain.DataBind();
        }
        private void ShowSiteDrp()
        {
            int siteAct = 1;
            string[] colInfo = { "SiteID", "SiteName" };
            WebSite_Collection siteList = WebSite.Get_WebSiteList(siteAct, colInfo);
            for (int i = 0; i < siteList.Count; i++)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = siteList[i].SiteID.ToString();
                item.Text = siteList[i].SiteName;
                this.drp_SiteList.Items.Add(item);
            }
            // Inserted after the loop at index 0 so the value-0 placeholder is first.
            this.drp_SiteList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择站点", "0"));
            // Selection works only when the DefaultSite id is among the sites loaded for siteAct
            // 1.
            this.drp_SiteList.SelectedValue =DefaultSite.SiteID.ToString();
        }
    }
}
