/*
 * Edits one menu record of a site, identified by the MenuId query value. On first load
 * Get_WebMenuInfo fills the site list, loads the record into the form and locks fields that must
 * not change. It then rebuilds the two dependent dropdowns: the link target list, driven by the
 * site and the attribute radio list, and the column-page template list, driven by the site.
 * Changing the site or the radio choice rebuilds those lists. OkBtn_Click checks the link and
 * custom folder input, writes every field in one update call, creates the custom folder if a name
 * was given, and shows a confirmation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL;
using IxriZa.WebPage;
using IxriZa.Common;
using IxriZa.Common.HtmlControl;
using IxriZa.Collection;
using IxriZa.Collection.Wz;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public   class MenuEdit : FrmControl
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected TextBox txt_MenuName;
        protected TextBox txt_GoUrl;
        protected CheckBox chx_IsOutUrl;
        protected TextBox txt_MateKey;
        protected TextBox txt_MateDesc;
        protected TextBox txt_MenuDiy;
        protected RadioButtonList RadioButtonList1;
        protected DropDownList drp_GoLmID;
        protected CheckBox chx_Act;
        protected CheckBox chx_IsShow;
        protected TextBox txt_SortNo;
        protected DropDownList drp_TempList;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        private string MenuId = HttpContext.Current.Request.QueryString.Get("MenuId");

       
        
        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            RadioButtonList1.SelectedIndexChanged += new EventHandler(RadioButtonList1_SelectedIndexChanged);
            if (!Page.IsPostBack)
            { 
                Get_WebMenuInfo();
            }
        }

       

        /// <summary>
        /// RadioButtonList1's value is the attribute code that ShowNextLM switches on. The selected
        /// site is passed too, because the target lists belong to a site.
        /// </summary>
        private void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //根据属性分类ID显示一下级控件
            ShowNextLM(drp_SiteList.SelectedValue,Convert .ToInt32 (RadioButtonList1.SelectedValue));
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
             //根据选择的显示不同的模版
           ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
           // The target list also depends on the site, so it is rebuilt here with the current
           // radio choice.
           ShowNextLM(drp_SiteList.SelectedValue, Convert.ToInt32(RadioButtonList1.SelectedValue));
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            //临时保存
            string SaveMenuDiy = txt_MenuDiy.Text.Trim();

            int SiteId = Convert.ToInt32(drp_SiteList.SelectedValue);

            // SiteVer names the site's folder under the application root and is used below to
            // bound the custom folder.
            string SiteVer = WebSite.Get_WebSite_Info(SiteId, "SiteVer").SiteVer;

            if (chx_IsOutUrl.Checked == true)  //当选择外部链接时
            {
                if (!txt_GoUrl.Text.StartsWith("/") && (txt_GoUrl.Text.ToLower().IndexOf("http://")) == -1)
                {
                    throw new ExecutionEngineException("如果是外部链接，此处应该是绝对路径\"/\"或\"http://\"开头的。");
                }
               
                // An external link never gets a custom folder, so the name is blanked both for
                // saving and for folder creation.
                SaveMenuDiy = "";
            }

            //自定义文件夹必须位于站点目录之内
            string MenuDiyPath = "";
            if (SaveMenuDiy != "")
            {
                string SiteDir = System.IO.Path.GetFullPath(Server.MapPath("~/" + SiteVer));
                MenuDiyPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(SiteDir, SaveMenuDiy));
                string SiteDirPrefix = SiteDir.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                // GetFullPath collapses ".." segments, and the resolved folder must then start
                // with the site folder plus a separator. With site folder D:\web\v1, "news"
                // resolves to D:\web\v1\news and passes, while "..\v2" resolves to D:\web\v2 and
                // is rejected. The trailing separator stops D:\web\v10 from matching. An absolute
                // name replaces the base in Path.Combine and faces the same check. "." resolves to
                // the site folder itself and is rejected.
                if (!MenuDiyPath.StartsWith(SiteDirPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ExecutionEngineException("自定义文件夹名必须位于站点目录之内。");
                }
            }

            // The flags are stored as "1"/"0" strings because every update value goes into one
            // string array.
            string isOutUrl = chx_IsOutUrl.Checked == true? "1":"0";

            string Act = chx_Act.Checked == true? "1":"0";

            string IsShow = chx_IsShow.Checked == true ? "1" : "0";
            //要修改的字段值
            string[] EditMenuList = {
                drp_SiteList.SelectedValue,txt_MenuName.Text.Trim(),txt_MateKey.Text.Trim(),txt_MateDesc.Text.Trim(),SaveMenuDiy,
                                txt_GoUrl.Text.Trim(),isOutUrl,drp_GoLmID.SelectedValue,RadioButtonList1.SelectedValue,
                                Act,txt_SortNo.Text.Trim(),drp_TempList.SelectedValue,IsShow
                                    };
            
            //修改主题参数
            string[] PTList ={"SiteID","MenuName","MateKey","MateDesc","MenuDiy","GoUrl","IsOutUrl","GoLmID","AttRib","Act","SortNo","TempID","IsShow"};
            // EditMenuList and PTList are parallel arrays: the value at each index is written to
            // the column name at the same index, 13 in each. A field that is added or removed must
            // change both arrays at the same position.
            IxriZa.DAL.WebMenu.Update(EditMenuList, Convert.ToInt32(MenuId), PTList);

            //如果是自定义直接新建一个文件夹
            if (SaveMenuDiy != "" && !string.IsNullOrEmpty(SaveMenuDiy))
            {
                // Uses the resolved path checked above. It runs only when a non-empty name was
                // kept, so MenuDiyPath has been set.
                Funcs.CreateDir(MenuDiyPath);
            }

            ShowMsgModal("设置成功！","onClickOutLink();");
        }

        #region 程序自带方法

        #region 获取菜单信息
          /// <summary>
          /// Order matters: each SelectedValue is set only after its list is filled. So the site
          /// list comes first, drp_GoLmID is set after ShowNextLM, and drp_TempList after
          /// ShowDrpTempList.
          /// </summary>
          private void Get_WebMenuInfo()
        {
            //显示站点列表
            ShowSiteDrp();
            WebMenu_ent _ent = IxriZa.DAL.WebMenu.Get_WebMenuInfo(Convert.ToInt32(MenuId));
            drp_SiteList.SelectedValue  = _ent.SiteID.ToString();
            txt_MenuName.Text =_ent.MenuName ;
            txt_MateKey.Text =_ent.MateKey ;
            txt_MateDesc.Text=_ent.MateDesc ;
            txt_MenuDiy.Text=_ent.MenuDiy ;

            //已设置自定义文件夹名时禁止修改
            if (txt_MenuDiy.Text.Trim() != "")
            {
                // Once a custom folder name is stored it is shown read-only, since saving a name
                // also creates its folder.
                txt_MenuDiy.Enabled = false;
                txt_MenuDiy.BackColor = System.Drawing.Color.SeaShell;
            }
            txt_GoUrl.Text=_ent.GoUrl;
            if (!txt_GoUrl.Text.StartsWith("/") && txt_GoUrl.Text.ToLower().IndexOf("http://") == -1)  //非外部链接时禁止修改
            {
                txt_GoUrl.Enabled = false;
                txt_GoUrl.BackColor = System.Drawing.Color.SeaShell;
            }

            chx_IsOutUrl.Checked = _ent.IsOutUrl ==1 ?true:false;
            // The external-link flag is display-only here: it shows the stored value and cannot be
            // switched in this form.
            chx_IsOutUrl.Enabled = false;
            RadioButtonList1.SelectedValue =_ent.AttRib.ToString() ;
           
            chx_Act.Checked =_ent.Act==1?true:false;
            chx_IsShow.Checked =_ent.IsShow==1?true:false;
            txt_SortNo.Text=_ent.SortNo.ToString() ;
            
            //显示子控件：栏目列表
            ShowNextLM(drp_SiteList.SelectedValue,_ent.AttRib);
            //显示选定值，必待显示结束后才有
            drp_GoLmID.SelectedValue = _ent.GoLmID.ToString();
            
            //根据选择的显示不同的模版
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
            drp_TempList.SelectedValue=_ent.TempID.ToString ();
        }
        
        
        /// <summary>
        /// 绑定站点列表
        /// </summary>
        private void ShowSiteDrp()
        {
            int WebType = 1;//正式站点
                WebSite_Collection _col = WebSite.Get_WebSiteList(WebType, "SiteID", "SiteName");
                for (int i = 0; i < _col.Count; i++)
                {
                    ListItem mItem = new ListItem();
                    mItem.Value = _col[i].SiteID.ToString();
                    mItem.Text = _col[i].SiteName;
                    drp_SiteList.Items.Add(mItem);
                }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
        }

        /// <summary>
        /// 根据属性分类ID显示一下级控件
        /// </summary>
        private void ShowNextLM(string SiteID, int Attrib)
        {
            // Cleared first so that switching site or category replaces the list instead of adding
            // to it.
            drp_GoLmID.Items.Clear();
            
            switch (Attrib)
            {
                case 0:
                    WebLmCollection _WebLmCollection = WebLM.Get_LMList(Convert.ToInt32(SiteID), Convert.ToInt32(MenuId), 1, "LmID", "LmName");
                    for (int i = 0; i < _WebLmCollection.Count; i++)
                    {
                        ListItem mItem = new ListItem();
                        mItem.Value = _WebLmCollection[i].LmID.ToString();
                        mItem.Text = _WebLmCollection[i].LmName;
                        drp_GoLmID.Items.Add(mItem);
                    }
                    break;
                case 1:
                    //显示列表的大栏目
                    ProLB_HtmlControls page = new ProLB_HtmlControls(SiteID, MenuId);
                    page.Showdrp_LBID(0, ref drp_GoLmID);
                    break;
                 case 2:
                    WzLBCollection _WzLBCollection = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(Convert.ToInt32(SiteID), Convert.ToInt32(MenuId), "LbID", "LbName");
                    foreach (IxriZa.Entities.Wz.WzLB_Ent _ent in _WzLBCollection)
                    {
                        //加载本级分类
                        ListItem _item = new ListItem();
                        _item.Value = _ent.LbID.ToString();
                        _item.Text = _ent.LbName;
                        drp_GoLmID.Items.Add(_item);
                    }
                    break;
                 // Codes 3 and 4, like any unlisted value, add no items, leaving only the
                 // placeholder inserted below.
                 case 3:
                    break;
                case 4:
                    break;
            }

            //添加默认值
            drp_GoLmID.Items.Insert(0, new ListItem("不邦定子栏目网页", "0"));
        }

        /// <summary>
        /// 根据选择的显示不同的模版
        /// </summary>
        private void ShowDrpTempList(int SiteId)
        {
            drp_TempList.Items.Clear();     //清空列表
            //获取数据 域名、名称
            TempCollection tempCollection = Templates.GetTemplatesItems(Templates.TempType.LmPage, SiteId);

            foreach (Template_Ent te in tempCollection)
            {
                ListItem tItem = new ListItem();
                tItem.Value = te.TempID.ToString();
                tItem.Text = te.TempName;
                // Templates flagged DefaultAct 1 start out selected. Get_WebMenuInfo then
                // overrides this with the stored TempID, so the default choice only stays after a
                // site change.
                if (te.DefaultAct == 1) tItem.Selected = true;
                drp_TempList.Items.Add(tItem);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
        #endregion

        #endregion
       

    }
}
