/*
 * Takes a new article's fields from linked site, menu and category drop-downs plus text boxes and
 * check boxes, and inserts it through Wz.Wz_Insert. The first request fills the sites, then the
 * menus of the selected site, then that menu's categories, then sets input rules, a suggested
 * order number and file name, and finally the site's content templates. Later selection changes
 * are postbacks inside UpdatePanel1 and refill only the lists that depend on the changed one. On
 * save a thumbnail is made when a large picture path is given, and the browser is sent to the list
 * filtered by the chosen IDs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.Entities;
using IxriZa.Entities.Wz;
using IxriZa.DAL;
using IxriZa.DAL.Wz;
using IxriZa.Collection;
using IxriZa.Collection.Wz;
using IxriZa.Common;
using IxriZa.WebPage;



namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlist
{
    public class AddFrm : FrmControl
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected DropDownList drp_MenuList;
        protected DropDownList drp_lblist;
        protected TextBox txt_WzTile;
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
        protected TextBox txt_MateKey;
        protected TextBox txt_MateDesc;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Handlers are attached on every request, postbacks included, because event wiring is not
        /// kept between requests; without it the drop-down changes and the save button would do
        /// nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            drp_lblist.SelectedIndexChanged += new EventHandler(drp_lblist_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                // The order matters: each list is filled from the selected value of the list
                // before it, and Set_Control reads all three selected IDs to count existing
                // articles, so it must run after the category list exists.
                ShowSiteDrp();
                ShowMenuDrp(drp_SiteList.SelectedValue);
                ShowLblist(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
                Set_Control();
                ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));

            }




        }


        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Click(object sender, EventArgs e)
        {



            // wzpic stays empty when the large picture box is blank, so the article is then stored
            // with no thumbnail.
            string wzpic = string.Empty;
            if (!(string.IsNullOrEmpty(txt_WzPic1.Text.Trim()) || txt_WzPic1.Text.Trim() == ""))
            {

                
                // Folder, width and height come from configuration the first time and from the
                // cache after that, so later saves skip the configuration lookups.
                string wzpicPath = string.Empty;
                if (Read_Cache("wzpic_path") != null)
                    wzpicPath = Read_Cache("wzpic_path").ToString();
                else
                {
                    // SysRootUrl is put in front so the picture folder is resolved from the site
                    // root.
                    wzpicPath = SysRootUrl + "/" + Funcs.GetConfigValue("wzpic_path");
                    Set_Cache("wzpic_path", wzpicPath);
                }

                int w = 0;
                int h = 0;

                if (Read_Cache("wzpic_w") != null)
                    w = Convert.ToInt32(Read_Cache("wzpic_w"));
                else
                {
                    w = Convert.ToInt32(Funcs.GetConfigValue("wzpic_w"));
                    Set_Cache("wzpic_w", w);
                }

                if (Read_Cache("wzpic_h") != null)
                    h = Convert.ToInt32(Read_Cache("wzpic_h"));
                else
                {
                    h = Convert.ToInt32(Funcs.GetConfigValue("wzpic_h"));
                    Set_Cache("wzpic_h", h);
                }

          
                // Set_SmallImg gets the large picture path, a target folder of the picture folder
                // plus /small/ plus today's date in yyyy-MM-dd form, and the width and height; its
                // return value is stored as the thumbnail.
                FStream f = new FStream();
                wzpic = f.Set_SmallImg(txt_WzPic1.Text.Trim(), wzpicPath + "/small/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", w, h);
            }

            // Each check box is stored as 1 when ticked and 0 otherwise.
            int chk_isnew = chk_IsNew.Checked == true ? 1 : 0;
            int chk_istj = chk_IsTj.Checked == true ? 1 : 0;
            int chk_ishot = chk_IsHot.Checked == true ? 1 : 0;



            // modstr and modfield are parallel: the value at index i goes into the column named at
            // index i, so both hold 17 entries and must be changed together.
            string[] modstr = new string[]{
                drp_SiteList.SelectedValue //0站点id
                ,drp_MenuList.SelectedValue //1 栏目id 
                ,drp_lblist.SelectedValue //2 类别ID
                ,txt_WzTile.Text.Trim() //3文件标题
                ,wzpic // 4 首页小图片
                ,txt_WzPic1.Text.Trim() //5 大图片
                ,txt_WzDoc.Value //6 文章摘要
                ,Request.Form["txt_WzContent"].Trim() //7 文章内容              
                ,chk_isnew.ToString() //8 是否推荐
                ,chk_istj.ToString() //9 是否幻灯片
                 ,chk_ishot.ToString() //10 是否图片列表显示
                ,txt_SortNo.Text.Trim() //11 排序号

                ,txt_Utime.Text.Trim() //12 时间
                ,txt_MateKey.Text.Trim() //13 关键词
                ,txt_MateDesc.Text.Trim()//14 页面描述
                         ,txt_FileName.Text.Trim() //15 文件名
                         ,drp_TempList.SelectedValue //16模板
                };

            string[] modfield = new string[]{
                "SiteID" //0站点id
                ,"MenuID" //1 栏目id 
                ,"LbID" //2 类别ID
                ,"WzTitle" //3文件标题
                ,"WzPic" // 4 首页小图片
                ,"WzPic1" //5 大图片
                ,"WzDoc" //6 文章摘要
                ,"WzContent" //7 文章内容              
                ,"IsNew" //8 首页推荐
                ,"IsTj" //9 是否幻灯片
                 ,"IsHot" //10 是否图片列表显示
                ,"SortNo" //11 排序号

                , "uTime" //12 时间
                 ,"MateKey"//13 关键词
                 , "MateDesc"//14 描述
                ,"FileName" //15 文件名
                ,"TempID" //16模板
                };


            // Wz_Insert receives the values and the column names as two separate arrays.
            Wz.Wz_Insert(modstr, modfield);

            // The redirect carries the chosen IDs, so SiteId 1, MenuId 4 and LbId 2 give
            // index.aspx?SiteId=1&MenuId=4&LbId=2 and the list reopens on the same filter.
            ShowMsgModal("录入成功！", "location.href=\"index.aspx?SiteId="+drp_SiteList.SelectedValue+"&MenuId="+drp_MenuList.SelectedValue+"&LbId="+drp_lblist.SelectedValue+"\";");


        }

        /// <summary>
        /// 类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drp_lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a category resets the suggested order to that category's article count plus
            // one, so five existing articles give 6.
            txt_SortNo.Text = (Wz.Get_WzList(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(drp_lblist.SelectedValue), false, "WzID").Count + 1).ToString();
            // The script is registered against UpdatePanel1 so $(pageInit); runs again in the
            // browser after the partial update replaces the panel's markup.
            ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", "$(pageInit);", true);
        }
        /// <summary>
        /// 导航改变时重新绑定类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the category list is rebuilt here; the order number keeps its last value until
            // a category is picked.
            ShowLblist(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", "$(pageInit);", true);
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Templates are looked up per site, so they are refilled together with the menus.
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", "$(pageInit);", true);
        }

        /// <summary>
        /// 站点
        /// </summary>
        private void ShowSiteDrp()
        {
            // Only sites with the first argument 1 are requested, and no placeholder is added, so
            // the first site is selected whenever the list is not empty.
            WebSite_Collection coll = WebSite.Get_WebSiteList(1, "SiteID", "SiteName");
            for (int i = 0; i < coll.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = coll[i].SiteID.ToString();
                li.Text = coll[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
            // The base page's DefaultSite becomes the initial selection, and Page_Load fills
            // menus, categories and templates from it.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();

        }

        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();

            // Site ID, 1 and 2 are passed straight to Get_MenuList, and only the menu ID and name
            // columns are asked for.
            WebMenuCollection coll = WebMenu.Get_MenuList(Convert.ToInt32(SiteId), 1, 2, "MenuID", "MenuName");
            for (int i = 0; i < coll.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = coll[i].MenuID.ToString();
                li.Text = coll[i].MenuName;
                drp_MenuList.Items.Add(li);
            }
            // The placeholder has value "0", so with no menu chosen the category lookup runs with
            // menu ID 0.
            drp_MenuList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择所属导航", "0"));

        }

        /// <summary>
        /// 类别
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="MenuId"></param>
        private void ShowLblist(string SiteId, string MenuId)
        {
            // Clearing first keeps categories of a previously chosen menu from staying in the
            // list.
            drp_lblist.Items.Clear();

       
            // The menu ID is read from drp_MenuList itself instead of the MenuId argument; both
            // callers pass that same selected value.
            WzLBCollection coll = WzLB.Get_WzLbCollection(Convert.ToInt32(SiteId), Convert.ToInt32(drp_MenuList.SelectedValue), "LbID", "LbName");
            foreach (WzLB_Ent ent in coll)
            {
                ListItem li = new ListItem();
                li.Value = ent.LbID.ToString();
                li.Text = ent.LbName;
                drp_lblist.Items.Add(li);
            }
            drp_lblist.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择所属类别", "0"));
        }
        /// <summary>
        /// 绑定文本控件
        /// </summary>
        private void Set_Control()
        {
            // Each rule string pairs with the control at the same position in the inherited
            // Set_Control call below, so the two lists must stay in step.
            string[] mod = new string[] { "所属导航~!", "所属分类~!", "文章标题~!", "排序~int!", "日期~date!", "文件名~noChinese!" };
            Set_Control(mod, drp_MenuList, drp_lblist, txt_WzTile, txt_SortNo, txt_Utime,txt_FileName);
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            // The date box starts at today in yyyy-MM-dd form.
            txt_Utime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            // Suggested order is the article count for the selected site, menu and category plus
            // one; on first load the category is the "0" placeholder.
            txt_SortNo.Text =
                (
                Wz.Get_WzList(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(drp_lblist.SelectedValue), false, "WzID").Count + 1).
                ToString();
            
            
            // The default file name is the current time as text plus "_" and Funcs.Rnd(), passed
            // through Funcs.Replace_NoDirStr with "_" and lowercased.
            txt_FileName.Text = Funcs.Replace_NoDirStr(DateTime.Now.AddMilliseconds(10) + "_" + Funcs.Rnd(), "_").ToLower();

        }
        /// <summary>
        /// 绑定下拉框的模板
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowDrpTempList(int SiteId)
        {
            // Clearing first keeps templates of a previous site from piling up when the site
            // changes.
            drp_TempList.Items.Clear();


            //添加一个模板下拉菜单
            TempCollection temp = Templates.GetTemplatesItems(Templates.TempType.WzContent, SiteId);

            foreach (Template_Ent ent in temp)
            {
                ListItem li = new ListItem();
                li.Value = ent.TempID.ToString();
                li.Text = ent.TempName;
                // A template flagged DefaultAct 1 starts selected; the placeholder inserted at
                // index 0 afterwards leaves that selection in place.
                if (ent.DefaultAct == 1) li.Selected = true;
                drp_TempList.Items.Add(li);
            }
            drp_TempList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择模板", "0"));

        }

    }
}
