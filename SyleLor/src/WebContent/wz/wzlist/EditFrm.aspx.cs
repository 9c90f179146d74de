/*
 * Loads one stored article, chosen by the WzID query string value, into the same linked site,
 * menu, category and template lists used for adding, and writes the edited values back with
 * Wz.Wz_Update. Hidden fields keep the stored file name, thumbnail and large picture path from the
 * first load, so the save can tell what changed: a renamed article has its old generated page
 * deleted, and a thumbnail is rebuilt only when the large picture path differs. Selection changes
 * run as partial postbacks in UpdatePanel1 and re-run the browser's pageInit script afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Collection.Wz;
using IxriZa.Entities.Wz;
using IxriZa.DAL.Wz;

namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlist
{
    public class EditFrm : FrmControl
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected DropDownList drp_MenuList;
        protected DropDownList drp_lblist;
        protected TextBox txt_WzTile;
        /// <summary>
        /// WzPic1 holds the stored thumbnail path and WzPic2 the stored large picture path, both
        /// set once on first load.
        /// </summary>
        protected HtmlInputHidden WzPic1;
        protected HtmlInputHidden WzPic2;
        protected TextBox txt_WzPic1;
        protected HtmlTextArea txt_WzDoc;
        protected HtmlTextArea txt_WzContent;
        protected CheckBox chk_IsNew;
        protected CheckBox chk_IsTj;
        protected CheckBox chk_IsHot;
        protected TextBox txt_SortNo;
        protected TextBox txt_Utime;
        protected DropDownList drp_TempList;
        protected TextBox txt_FileName;
        /// <summary>
        /// Holds the file name as loaded, so the save can compare it with the edited text.
        /// </summary>
        protected HtmlInputHidden FileName;
        protected TextBox txt_MateKey;
        protected TextBox txt_MateDesc;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Read from the query string when the page object is built; it is converted with
        /// Convert.ToInt32 for the lookup and again for the update.
        /// </summary>
        private string WzID = HttpContext.Current.Request.QueryString.Get("WzID");


        protected void Page_Load(object sender, EventArgs e)
        {
            this.drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            this.drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            this.drp_lblist.SelectedIndexChanged += new EventHandler(drp_lblist_SelectedIndexChanged);
            this.OkBtn.Click += new EventHandler(OkBtn_Click);
            // Only the first request loads the record; on postbacks the controls keep the user's
            // edits through view state.
            if (!IsPostBack)
            {
                ShowWzInfo();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            string FileName = string.Empty;
            // The comparison ignores case, so changing about to About counts as no change; any
            // other change deletes the page file made under the old name.
            if (this.FileName.Value.ToLower() != this.txt_FileName.Text.Trim().ToLower())
            {
                FileName = this.txt_FileName.Text.Trim();

                string htmlext = Funcs.GetConfigValue("htmlext");
                // The folder is SysRootUrl, then the selected site's SiteVer, then the selected
                // menu's MenuDiy; the old name plus the configured extension is deleted from it.
                string dicdir = WebSite.Get_WebSite_Info(Convert.ToInt32(this.drp_SiteList.SelectedValue), "SiteVer").SiteVer + "/" + WebMenu.Get_WebMenuInfo(Convert.ToInt32(this.drp_MenuList.SelectedValue), "MenuDiy").MenuDiy;
                dicdir = this.SysRootUrl + "/" + dicdir;
                Funcs.DeleteFile(Server.MapPath(dicdir + "/" + this.FileName.Value + htmlext));
            }
            else
                FileName = this.txt_FileName.Text.Trim();
            // A blank name gets a generated one from the current time plus 30 ms and Funcs.Rnd(),
            // passed through Replace_NoDirStr with "_" and lowercased.
            if (string.IsNullOrEmpty(FileName) || FileName == "")
            {
                DateTime ms=DateTime.Now;
                ms=ms.AddMilliseconds(30);
                        FileName =IxriZa.Common.Funcs.Replace_NoDirStr(ms.ToString() + "_" + IxriZa.Common.Funcs.Rnd(), "_").ToLower();
            }

            // picUrl starts as the stored thumbnail, so it is kept when the picture box is blank
            // or unchanged.
            string picUrl = WzPic1.Value;
            if ((!string.IsNullOrEmpty(this.txt_WzPic1.Text.Trim())) && this.txt_WzPic1.Text.Trim() != "")
            {
                // Compared with WzPic2, the large picture path as loaded; only a different path
                // makes a new thumbnail.
                if (this.txt_WzPic1.Text.Trim() != this.WzPic2.Value)
                {
                    // Folder, width and height come from configuration once and from the cache on
                    // later saves.
                    string wzpic_path = string.Empty;
                    if (Read_Cache("wzpic_path") != null)
                        wzpic_path = Read_Cache("wzpic_path").ToString();
                    else
                    {
                        wzpic_path = this.SysRootUrl + "/" + Funcs.GetConfigValue("wzpic_path");
                        Set_Cache("wzpic_path", wzpic_path);
                    }
                    int wzpic_w;
                    if (Read_Cache("wzpic_w") != null)
                        wzpic_w = Convert.ToInt32(Read_Cache("wzpic_w"));
                    else
                    {
                        wzpic_w = Convert.ToInt32(Funcs.GetConfigValue("wzpic_w"));
                        Set_Cache("wzpic_w", wzpic_w);
                    }
                    int wzpic_h;
                    if (Read_Cache("wzpic_h") != null)
                        wzpic_h = Convert.ToInt32(Read_Cache("wzpic_h"));
                    else
                    {
                        wzpic_h = Convert.ToInt32(Funcs.GetConfigValue("wzpic_h"));
                        Set_Cache("wzpic_h", wzpic_h);
                    }
                    FStream Stream = new FStream();

                    // The new thumbnail goes under the picture folder plus /small/ plus today's
                    // date in yyyy-MM-dd form.
                    picUrl = Stream.Set_SmallImg(this.txt_WzPic1.Text.Trim(), wzpic_path + "/small/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", wzpic_w, wzpic_h);
                }
            }
            // Each check box is stored as 1 when ticked and 0 otherwise.
            int IsNew = this.chk_IsNew.Checked == true ? 1 : 0;
            int IsTj = this.chk_IsTj.Checked == true ? 1 : 0;
            int IsHot = this.chk_IsHot.Checked == true ? 1 : 0;

            // Values are in the same order as the field array below, one per column, 17 in all;
            // change both together.
            string[] data = new string[] {
                this.drp_SiteList.SelectedValue,
                this.drp_MenuList.SelectedValue,
                this.drp_lblist.SelectedValue,
                this.txt_WzTile.Text.Trim(),
                picUrl,
                this.txt_WzPic1.Text.Trim(),
                this.txt_WzDoc.Value,
                this.Request.Form["txt_WzContent"].Trim(),
                IsNew.ToString(),
                IsTj.ToString(),
                IsHot.ToString(),
                this.txt_SortNo.Text.Trim(),
                this.txt_Utime.Text.Trim(),
                this.txt_MateKey.Text.Trim(), 
                this.txt_MateDesc.Text.Trim(),
                FileName,
                this.drp_TempList.SelectedValue
            };
            string[] field = new string[] { "SiteID", "MenuID", "LbID", "WzTitle", "WzPic", "WzPic1", "WzDoc", "WzContent", "IsNew", "IsTj", "IsHot", "SortNo", "uTime", "MateKey", "MateDesc", "FileName", "TempID" };
            // The WzID from the query string selects the row that is updated.
            IxriZa.DAL.Wz.Wz.Wz_Update(Convert.ToInt32(WzID), data, field);
            // The redirect carries the chosen site, menu and category IDs so the list reopens on
            // the same filter.
            ShowMsgModal("修改成功！", "location.href=\"index.aspx?SiteId=" + this.drp_SiteList.SelectedValue + "&MenuId=" + this.drp_MenuList.SelectedValue + "&LbId=" + this.drp_lblist.SelectedValue + "\";");
        }
        private void drp_lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a category replaces the order number with that category's article count plus
            // one, so five articles give 6.
            this.txt_SortNo.Text =
                (IxriZa.DAL.Wz.Wz.Get_WzList(Convert.ToInt32(this.drp_SiteList.SelectedValue),
                                         Convert.ToInt32(this.drp_MenuList.SelectedValue),
                                         Convert.ToInt32(this.drp_lblist.SelectedValue), false, "WzID").Count + 1).ToString();

            // Registered against UpdatePanel1 so $(pageInit); runs in the browser after the
            // partial update.
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, typeof(UpdatePanel), "", " $(pageInit);", true);
        }
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the categories are rebuilt; the order number changes only when a category is
            // picked.
            ShowLblist(this.drp_SiteList.SelectedValue, this.drp_MenuList.SelectedValue);
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, typeof(UpdatePanel), "", " $(pageInit);", true);

        }
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Templates are looked up per site, so they are refilled together with the menus.
            ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
            ShowMenuDrp(this.drp_SiteList.SelectedValue);
            ScriptManager.RegisterStartupScript(this.UpdatePanel1, typeof(UpdatePanel), "", " $(pageInit);", true);

        }

        private void ShowSiteDrp()
        {
            // No placeholder is added here; ShowWzInfo selects the stored site right after
            // filling.
            int IsAct = 1;
            WebSite_Collection siteList = WebSite.Get_WebSiteList(IsAct, "SiteID", "SiteName");
            for (int i = 0; i < siteList.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = siteList[i].SiteID.ToString();
                item.Text = siteList[i].SiteName;
                this.drp_SiteList.Items.Add(item);
            }
        }
        private void ShowMenuDrp(string SiteId)
        {
            this.drp_MenuList.Items.Clear();
            int SiteID = Convert.ToInt32(SiteId);
            int IsAct = 1;
            int AttRib = 2;
            WebMenuCollection menuList = WebMenu.Get_MenuList(SiteID, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < menuList.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = menuList[i].MenuID.ToString();
                item.Text = menuList[i].MenuName;
                this.drp_MenuList.Items.Add(item);
            }
            // The placeholder has value "0", so with no menu chosen the category lookup uses menu
            // ID 0.
            this.drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航", "0"));

        }
        private void ShowLblist(string SiteId, string MenuId)
        {
            this.drp_lblist.Items.Clear();
            int SiteID = Convert.ToInt32(SiteId);
            // The menu ID comes from drp_MenuList itself, so the stored menu must be selected
            // before this runs.
            int MenuID = Convert.ToInt32(this.drp_MenuList.SelectedValue);


            WzLBCollection lbList = WzLB.Get_WzLbCollection(SiteID, MenuID, "LbID", "LbName");
            foreach (WzLB_Ent lbEnt in lbList)
            {
                ListItem item = new ListItem();
                item.Value = lbEnt.LbID.ToString();
                item.Text = lbEnt.LbName;
                this.drp_lblist.Items.Add(item);
            }
            this.drp_lblist.Items.Insert(0, new ListItem("请选择所属类别", "0"));

        }
        /// <summary>
        /// Unlike the add page, this sets only input rules and the digit-key handler, so the loaded
        /// order number, date and file name are left as they are.
        /// </summary>
        private void Set_Control()
        {
            string[] field = new string[]{
                           "所属导航~!",
                           "所属分类~!",
                           "文章标题~!",
                           "排序~int!",
                           "日期~date!",
                           "文件名~!"
                       };
            Set_Control(field,
                        this.drp_MenuList,
                        this.drp_lblist,
                        this.txt_WzTile,
                        this.txt_SortNo,
                        this.txt_Utime,
                        this.txt_FileName);
            // Runs IsDigit() in the browser on each key press in the order box.
            this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
        }
        private void ShowDrpTempList(int SiteId)
        {
            this.drp_TempList.Items.Clear();
            TempCollection tempList = Templates.GetTemplatesItems(Templates.TempType.WzContent, SiteId);

            foreach (Template_Ent ent in tempList)
            {
                ListItem item = new ListItem();
                item.Value = ent.TempID.ToString();
                item.Text = ent.TempName;
                // A DefaultAct 1 template starts selected; ShowWzInfo then replaces that with the
                // stored template.
                if (ent.DefaultAct == 1)
                    item.Selected = true;
                this.drp_TempList.Items.Add(item);
            }
            this.drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));



        }
        private void ShowWzInfo()
        {
            // The record is read first; the lists are then filled and selected in order, because
            // each one is built from the selection of the one before it.
            Wz_Ent tmpWz = IxriZa.DAL.Wz.Wz.Get_WzInfo(Convert.ToInt32(WzID));
            ShowSiteDrp();
            // DropDownList throws when SelectedValue names a value not in its items, so a stored
            // site missing from the active list stops the load here.
            this.drp_SiteList.SelectedValue = tmpWz.SiteID.ToString();
            ShowMenuDrp(this.drp_SiteList.SelectedValue);
            this.drp_MenuList.SelectedValue = tmpWz.MenuID.ToString();

            ShowLblist(this.drp_SiteList.SelectedValue, this.drp_MenuList.SelectedValue);
            this.drp_lblist.SelectedValue = tmpWz.LbID.ToString();
            this.txt_WzTile.Text = tmpWz.WzTitle;
            // The hidden copies let the save tell whether the picture path was changed.
            this.WzPic1.Value = tmpWz.WzPic;
            this.WzPic2.Value = tmpWz.WzPic1;
            this.txt_WzPic1.Text = tmpWz.WzPic1;
            this.txt_WzDoc.Value = tmpWz.WzDoc;
            this.txt_WzContent.Value = tmpWz.WzContent;
            this.chk_IsNew.Checked = tmpWz.IsNew == 1;
            this.chk_IsTj.Checked = tmpWz.IsTj == 1;
            this.chk_IsHot.Checked = tmpWz.IsHot == 1;
            this.txt_SortNo.Text = tmpWz.SortNo.ToString();
            // The date is shown as yyyy-MM-dd, the same form the add page uses.
            this.txt_Utime.Text = tmpWz.uTime.ToString("yyyy-MM-dd");
            this.txt_MateKey.Text = tmpWz.MateKey;
            this.txt_MateDesc.Text = tmpWz.MateDesc;
            this.txt_FileName.Text = tmpWz.FileName;
            // The hidden copy lets the save detect a rename and delete the old page file.
            this.FileName.Value = tmpWz.FileName;
            ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
            // Set after the list is built so the stored template replaces any DefaultAct
            // preselection.
            drp_TempList.SelectedValue = tmpWz.TempID.ToString();

            // Runs last, after every field is filled, and does not overwrite their values.
            Set_Control();
        }
    }
}
