/*
 * Edits one product category, identified by the LbID query value. On first load the page fills
 * cascading dropdowns (site, then menu, then parent category and templates) and stores the saved
 * alias and image path in hidden fields. On save it compares the form against those hidden
 * originals. If the alias changed, it deletes the category's generated list pages. If the image
 * path changed, it deletes the old image, but only inside the category image directory. It then
 * writes all fields back by key and refreshes the left tree frame.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using IxriZa.Entities;
using IxriZa.Entities.Product;
using IxriZa.Collection;
using IxriZa.Collection.Product;
using IxriZa.Common;
using IxriZa.Common.HtmlControl;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public partial class EditProLB : FrmControl
    {
        /// <summary>
        /// Handlers are attached on every request because runtime subscriptions are not kept across
        /// postbacks. The form is filled only on the first load so that posted values are not
        /// overwritten.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_ProLBList.SelectedIndexChanged += new EventHandler(drp_ProLBList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                Get_LBinfo();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // The hidden Alias field holds the alias as loaded, so this compares it, ignoring
            // case, against the edited one.
            if (Alias.Value.ToLower() != txt_Alias.Text.Trim().ToLower())
            {
                string ext = Funcs.GetConfigValue("htmlext");
                string sver = 
                    WebSite.Get_WebSite_Info(Convert.ToInt32(drp_SiteList.SelectedValue), new string[]{"SiteVer"}).SiteVer
                    + "/" + WebMenu.Get_WebMenuInfo(Convert.ToInt32(drp_MenuList.SelectedValue), new string[] { "MenuDiy" }).MenuDiy;
                sver = SysRootUrl + "/" + sver;
                // The page directory is the site's SiteVer plus the menu's MenuDiy under
                // SysRootUrl. Files match the old alias followed by "_" and the configured
                // extension.
                string[] files = Directory.GetFiles(Server.MapPath(sver), this.Alias.Value.Trim() + "_*" + ext);
                foreach (string file in files)
                {
                    //只删除本类别的列表页(别名_页码)
                    int page;
                    // Only names whose suffix after "alias_" is an integer are deleted. With alias
                    // "cat", "cat_3" is removed but "cat_big_2" is kept, because "big_2" does not
                    // parse.
                    if (int.TryParse(Path.GetFileNameWithoutExtension(file).Substring(this.Alias.Value.Trim().Length + 1), out page))
                        File.Delete(file);
                }
            }

            if (lbimg.Value.ToLower().Trim() != txt_LbIMG.Text.Trim().ToLower().Trim())
            {
                //删除之前的图片(只删类别图片目录下的文件)
                string imgDir = Path.GetFullPath(Server.MapPath(SysRootUrl + "/" + Funcs.GetConfigValue("ProlbIMGPath"))).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // The old image is deleted only when a path was stored and it resolves inside that
                // directory.
                if (!string.IsNullOrEmpty(lbimg.Value) && lbimg.Value != "" && Path.GetFullPath(Server.MapPath(lbimg.Value)).StartsWith(imgDir, StringComparison.OrdinalIgnoreCase)) Funcs.DeleteFile(Server.MapPath(lbimg.Value));

            }
            string IsTjV = this.chx_IsTj.Checked ? "1" : "0";
            // Values pair index by index with Keys below, so the two arrays must keep the same
            // order and length.
            string[] Values = new string[] { 
            drp_ProLBList.SelectedValue,//ParentID
            txt_LbName.Text.Trim(),//LbName
            txt_LbIMG.Text.Trim(),//LbIMG
            drp_TypeList.SelectedValue,//TypeID
            drp_SiteList.SelectedValue,//SiteID
            drp_MenuList.SelectedValue,//MenuID
            txt_SortNo.Text.Trim(),//SortNo
            IsTjV,//IsTJ
            txt_Alias.Text.Trim().ToLower().Replace(" ", "_").Replace("\\", "_").Replace("/", "_").Replace(":", "_").Replace("?", "_").Replace("\"", "_").Replace("<", "_").Replace(">", "_").Replace("|", "_").Replace("*", "_"),//别名
            txt_MateKey.Text.Trim(),//关键字
            txt_MateDesc.Text.Trim(),//META注解
            drp_TempList.SelectedValue
            };
            string[] Keys = new string[] { "ParentID", "LbName", "LbIMG", "TypeID", "SiteID", "MenuID", "SortNo", "IsTJ", "Alias", "MataKey", "MateDesc", "TempID" };
            ProLB.Update(Values, Convert.ToInt32(Request.QueryString.Get("LbID")), Keys);
            // Rebuilds the parent list so that a renamed category shows its new name.
            ShowProductLBdrp(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            // After the message, client script reloads the tree frame for the selected site and
            // menu.
            ShowMsgModal("操作成功！", "parent.leftFrame.location.href='tree.aspx?SiteID=" + drp_SiteList.SelectedValue + "&MenuID=" + drp_MenuList.SelectedValue + "';");
        }

        private void drp_ProLBList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a parent copies that parent's TypeID into the type dropdown.
            this.drp_TypeList.SelectedValue = ProLB.Get_ProLbInfo(Convert.ToInt32(drp_ProLBList.SelectedValue), new string[] { "TypeID" }).TypeID.ToString();
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new site means new menus and new templates, so both lists are rebuilt.
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void Get_LBinfo()
        {
            // Each list is filled before its value is selected, and the menu and parent lists
            // depend on selections made just before them, so these steps run in this order.
            ShowSiteDrp();

            string LbId = Request.QueryString.Get("LbID");
            ProLB_Ent lbinfo = ProLB.Get_ProLbInfo(Convert.ToInt32(LbId));
            this.drp_SiteList.SelectedValue = lbinfo.SiteID.ToString();
            ShowMenuDrp(drp_SiteList.SelectedValue);
            this.drp_MenuList.SelectedValue = lbinfo.MenuID.ToString();
            ShowProductLBdrp(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            this.drp_ProLBList.SelectedValue = lbinfo.ParentID.ToString();
            ShowTypeDrp();
            this.drp_TypeList.SelectedValue = lbinfo.TypeID.ToString();
            this.txt_LbName.Text = lbinfo.LbName;
            this.txt_LbIMG.Text = lbinfo.LbIMG;
            // Keeps the original image path so that a save can detect a change and delete the old
            // file.
            this.lbimg.Value = lbinfo.LbIMG;
            if (!string.IsNullOrEmpty(lbinfo.LbIMG.Trim()))
            {
                // The path is JavaScript-string encoded and then HTML-attribute encoded, because
                // it sits inside a quoted script argument within an onclick attribute.
                lit_Lbicon.Text = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/image.gif\" style=\"cursor:pointer\" onclick=\"window.top.LightBox('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(lbinfo.LbIMG)) + "');\" />";
            }
            this.txt_Alias.Text = lbinfo.Alias;
            Alias.Value = lbinfo.Alias;
            this.txt_MateKey.Text = lbinfo.MateKey;
            this.txt_MateDesc.Text = lbinfo.MateDesc;
            this.txt_SortNo.Text = lbinfo.SortNo.ToString();
            this.chx_IsTj.Checked = lbinfo.IsTJ == 1;
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
            // The saved template replaces any default that ShowDrpTempList preselected.
            this.drp_TempList.SelectedValue = lbinfo.TempID.ToString();
            Set_Control();
        }

        private void ShowSiteDrp()
        {
            WebSite_Collection Items = WebSite.Get_WebSiteList(1, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < Items.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = Items[i].SiteID.ToString();
                item.Text = Items[i].SiteName;
                this.drp_SiteList.Items.Add(item);
            }
            // The placeholder uses value "0" and sits at index 0. Nothing is selected yet, so the
            // next call loads templates for site "0" until Get_LBinfo reloads them for the real
            // site.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void ShowMenuDrp(string SiteId)
        {
            // The list is cleared first, because this runs again on each site change and would
            // otherwise pile up items.
            this.drp_MenuList.Items.Clear();
            WebMenuCollection Items = WebMenu.Get_MenuList(Convert.ToInt32(SiteId), 1, 1,new string[] { "MenuID","MenuName" });
            for (int i = 0; i < Items.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = Items[i].MenuID.ToString();
                item.Text = Items[i].MenuName;
                this.drp_MenuList.Items.Add(item);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择导航栏", "0"));
        }

        private void ShowTypeDrp()
        {
            this.drp_TypeList.Items.Clear();
            ProductTypeCollection Items = ProductType.GetProductTypeList();
            for (int i = 0; i < Items.Count; i++)
            {
                ListItem item = new ListItem();
                // Each collection item is cast to ProductType_Ent to read its ID and name.
                item.Value = ((ProductType_Ent)Items[i]).TypeID.ToString();
                item.Text = ((ProductType_Ent)Items[i]).TypeName;
                this.drp_TypeList.Items.Add(item);
            }
            // Value "0" means no product type is bound.
            drp_TypeList.Items.Insert(0, new ListItem("不邦定产品类型", "0"));
        }

        private void ShowProductLBdrp(string SiteId, string MenuID)
        {
            this.drp_ProLBList.Items.Clear();
            ProLB_HtmlControls htmlc = new ProLB_HtmlControls(SiteId, MenuID);
            // Fills the list with categories starting from parent ID 0 for this site and menu. The
            // root option is added afterwards at the top with value "0".
            htmlc.Showdrp_LBID(0, ref drp_ProLBList);
            drp_ProLBList.Items.Insert(0, new ListItem("根类", "0"));
        }

        private void Set_Control()
        {
            string[] ctlList = new string[] { "所属站点~!", "所属栏目~!", "类别名称~!", "类别别名~noChinese~!", "MateKey关键字~!", "排序~int!" };
            // Rule strings pair with controls by position, six each.
            Set_Control(ctlList, new object[] { drp_SiteList, drp_MenuList, txt_LbName, txt_Alias, txt_MateKey, txt_SortNo });
            // Calls the client-side IsDigit function on each keydown in the sort box.
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
        }

        private void ShowDrpTempList(int SiteId)
        {
            this.drp_TempList.Items.Clear();
            TempCollection Items = Templates.GetTemplatesItems(Templates.TempType.ProList, SiteId);
            foreach (Template_Ent temp in Items)
            {
                ListItem item = new ListItem();
                item.Value = temp.TempID.ToString();
                item.Text = temp.TempName;
                // A template flagged DefaultAct == 1 starts selected. The placeholder is inserted
                // afterwards at the top.
                if (temp.DefaultAct == 1) item.Selected = true;
                this.drp_TempList.Items.Add(item);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
