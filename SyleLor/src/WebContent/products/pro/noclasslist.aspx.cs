/*
 * Lists a chosen site's products in a paged, sortable admin grid and applies bulk actions to the
 * rows ticked in that grid. Page_Load wires every control event and, on the first request only,
 * seeds the sort state in ViewState and fills the site lists, which binds the grid for the default
 * site. Each action handler reads the ticked product IDs from the posted "chxbox" field, calls the
 * Product data layer, then calls repMain_bind again so the grid shows the change. Sort field and
 * direction live in ViewState, and the copy/move targets cascade from site to menu to product
 * category.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.Collection.Product;
using Wuqi.Webdiyer;
using IxriZa.Common;
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
using IxriZa.Common.HtmlControl;

namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public class NoClassList : IxriZa.WebPage.ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected TextBox txt_KeyWork;
        protected Button Button1;
        protected Literal litMsg;
        protected Panel Panel1;
        protected LinkButton link_sort;
        protected LinkButton link_lbid;
        protected LinkButton link_prono;
        protected LinkButton link_proname;
        protected LinkButton link_utime;
        protected Repeater RepMain;
        protected Button btn_Del;
        protected Button btn_Sort;
        protected DropDownList toSite_drp;
        protected DropDownList drp_toMenu;
        protected DropDownList toProlb_drp;
        protected Button btn_Copy;
        protected Button btn_Move;
        protected Literal PageInfo;
        /// <summary>
        /// The pager's CurrentPageIndex is treated as 1-based by repMain_bind, which starts page N
        /// at record PageSize*(N-1).
        /// </summary>
        protected AspNetPager AspNetPager1;
        protected UpdateProgress UpdateProgress1;

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            //事件加载
            Button1.Click += new EventHandler(Button1_Click);
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            toSite_drp.SelectedIndexChanged += new EventHandler(toSite_drp_SelectedIndexChanged);
            drp_toMenu.SelectedIndexChanged += new EventHandler(drp_toMenu_SelectedIndexChanged);
            btn_Del.Click += new EventHandler(btn_Del_Click);
            btn_Sort.Click += new EventHandler(btn_Sort_Click);
            btn_Copy.Click += new EventHandler(btn_Copy_Click);
            btn_Move.Click += new EventHandler(btn_Move_Click);
            link_sort.Click += new EventHandler(link_sort_Click);
            link_prono.Click += new EventHandler(link_prono_Click);
            link_proname.Click += new EventHandler(link_proname_Click);
            link_utime.Click += new EventHandler(link_utime_Click);
            link_lbid.Click += new EventHandler(link_lbid_Click);

            // ViewState is seeded only on the first request; every sort handler and repMain_bind
            // cast these entries directly, so they must exist before any postback.
            if (!this.IsPostBack)
            {
                this.ViewState["IsDOWN"] = true;
                this.ViewState["Sort"] = ProductCollection.SortFields.SortNo;
                ShowSiteDrp();
            }
        }
        /// <summary>
        /// All five header handlers share one IsDOWN flag, so each click flips the direction even
        /// when it switches to a different column. The new sort field is stored, then the grid is
        /// rebound with the current site and keyword.
        /// </summary>
        void link_lbid_Click(object sender, EventArgs e)
        {
            if ((bool)this.ViewState["IsDOWN"]) this.ViewState["IsDOWN"] = false;
            else this.ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.LbID;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }

        void link_utime_Click(object sender, EventArgs e)
        {
            if ((bool)this.ViewState["IsDOWN"]) this.ViewState["IsDOWN"] = false;
            else this.ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.uTime;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());

        }

        void link_proname_Click(object sender, EventArgs e)
        {
            if ((bool)this.ViewState["IsDOWN"]) this.ViewState["IsDOWN"] = false;
            else this.ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.ProName;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());

        }

        void link_prono_Click(object sender, EventArgs e)
        {
            if ((bool)this.ViewState["IsDOWN"]) this.ViewState["IsDOWN"] = false;
            else this.ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.ProNo;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }

        void link_sort_Click(object sender, EventArgs e)
        {
            if ((bool)this.ViewState["IsDOWN"]) this.ViewState["IsDOWN"] = false;
            else this.ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.SortNo;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }

        /// <summary>
        /// Saves a new SortNo for each ticked product. For a ticked ID of 17, the value comes from
        /// the posted input named "SortNo_17" and is written as a one-element array to the "SortNo"
        /// column.
        /// </summary>
        void btn_Sort_Click(object sender, EventArgs e)
        {
            // Checkboxes that share the name "chxbox" post their values comma-joined, e.g.
            // "5,9,12". A missing field becomes an empty string, which splits to no IDs, so
            // nothing is updated. Convert.ToInt32 throws on a non-numeric ID.
            string proidstr = Request.Form.Get("chxbox") ?? string.Empty;
            string[] proidArr = proidstr.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < proidArr.Length; i++)
            {
                string sort_value = Request.Form.Get("SortNo_" + proidArr[i]);
                string[] sortArr = new string[] { sort_value, };
                Product.Product_Update(sortArr, Convert.ToInt32(proidArr[i]), "SortNo");
            }
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }
        //删除
        void btn_Del_Click(object sender, EventArgs e)
        {
            string htmlext = Funcs.GetConfigValue("htmlext");
            string proidstr = Request.Form.Get("chxbox") ?? string.Empty;
            string[] proidArr = proidstr.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in proidArr)
            {
                // The row is read before Products_delete runs because its site, menu, file name
                // and picture paths are needed to find the files on disk. The generated static
                // page is at the menu URL plus FileName plus the configured html extension.
                Product_Ent pEnt = Product.GetProductInfo(Convert.ToInt32(str), "SiteID", "MenuID", "Pic1", "Pic2", "Pic3", "FileName");
                string menuUrl = GetSiteMenuUrl(pEnt.SiteID, pEnt.MenuID);
                Funcs.DeleteFile(Server.MapPath(menuUrl + pEnt.FileName + htmlext));
                Funcs.DeleteFile(Server.MapPath(pEnt.Pic1));
                Funcs.DeleteFile(Server.MapPath(pEnt.Pic2));
                Funcs.DeleteFile(Server.MapPath(pEnt.Pic3));
            }
            // The rows are deleted in one call after all their files have been removed.
            Product.Products_delete(proidArr);

            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }
        void btn_Move_Click(object sender, EventArgs e)
        {
            string proidstr = Request.Form.Get("chxbox") ?? string.Empty;
            string[] proidArr = proidstr.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            // The target site, menu and category come from the cascading drop-downs as strings; an
            // unchosen list still posts its "0" placeholder.
            Product.ProductMoveTo(proidArr, toSite_drp.SelectedValue, drp_toMenu.SelectedValue, toProlb_drp.SelectedValue);
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }
        void btn_Copy_Click(object sender, EventArgs e)
        {
            string proidstr = Request.Form.Get("chxbox") ?? string.Empty;
            string[] proidArr = proidstr.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            Product.ProductCopyTo(proidArr, toSite_drp.SelectedValue, drp_toMenu.SelectedValue, toProlb_drp.SelectedValue);

            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }

        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing null as the keyword shows every product of the newly chosen site, whatever
            // is in the keyword box.
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue),null);
        }

        /// <summary>
        /// Second step of the copy/move cascade: choosing a target menu refills the category list
        /// for that site and menu.
        /// </summary>
        void drp_toMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowtoProLb(toSite_drp.SelectedValue, drp_toMenu.SelectedValue);
        }

        /// <summary>
        /// First step of the cascade: choosing a target site refills the target menu list, which
        /// ShowCopytoMenu clears first.
        /// </summary>
        void toSite_drp_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowCopytoMenu(toSite_drp.SelectedValue);
        }

        /// <summary>
        /// Each row's image buttons carry the product ID in CommandName and a flag selector in
        /// CommandArgument: 0 is IsNew, 1 is IsTj, 2 is IsHot. The current flags are read and the
        /// chosen one is written back flipped; a stored 1 becomes "0" and any other value becomes
        /// "1". Other selectors change nothing but still rebind.
        /// </summary>
        void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int func = Convert.ToInt32(e.CommandArgument.ToString());
            int proid = Convert.ToInt32(e.CommandName);
            Product_Ent pEnt = Product.GetProductInfo(proid, "IsNew", "IsTj", "IsHot");
            string[] datastr = null;
            string hot_value = string.Empty;
            switch (func)
            {
                case 0:
                    hot_value = (pEnt.IsNew == 1 ? "0" : "1");
                    datastr = new string[] { hot_value, };
                    Product.Product_Update(datastr, proid, "IsNew");
                    break;
                case 1:
                    hot_value = (pEnt.IsTj == 1 ? "0" : "1");
                    datastr = new string[] { hot_value, };
                    Product.Product_Update(datastr, proid, "IsTj");
                    break;
                case 2:
                    hot_value = (pEnt.IsHot == 1 ? "0" : "1");
                    datastr = new string[] { hot_value, };
                    Product.Product_Update(datastr, proid, "IsHot");
                    break;
            }
            this.repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
        }
        #endregion

        void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items have no DataItem, so only data rows are filled
            // in.
            if (e.Item.ItemType == ListItemType.Item || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // Each flag's image button shows the enable icon when the flag is 1 and the
                // disable icon for any other value.
                string enableIMG = SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                string disableIMG = SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                int isnew = ((Product_Ent)e.Item.DataItem).IsNew;
                int istj = ((Product_Ent)e.Item.DataItem).IsTj;
                int ishot = ((Product_Ent)e.Item.DataItem).IsHot;
                ((ImageButton)e.Item.FindControl("ImageButton_isnew")).ImageUrl = (isnew == 1 ? enableIMG : disableIMG);
                ((ImageButton)e.Item.FindControl("ImageButton_istj")).ImageUrl = (istj == 1 ? enableIMG : disableIMG);
                ((ImageButton)e.Item.FindControl("ImageButton_ishot")).ImageUrl = (ishot == 1 ? enableIMG : disableIMG);

                //最后分类
                string lbid_str = ((Product_Ent)e.Item.DataItem).LbID;
                string Menu_Name = string.Empty;
                // LbID is a comma-separated category path ending in a comma. The last category is
                // shown: "3,12,45," loses its trailing comma to give "3,12,45", and the text after
                // the last comma gives "45", whose path name Get_LBPATH writes into Menu_Name. A
                // value with no comma leaves Menu_Name empty, so the row shows the
                // unknown-category text.
                if (!(string.IsNullOrEmpty(lbid_str) || lbid_str == ""))
                {
                    if (lbid_str.IndexOf(",") != -1)
                    {
                        lbid_str = lbid_str.Substring(0, lbid_str.Length - 1);
                        lbid_str = lbid_str.Substring(lbid_str.LastIndexOf(",") + 1);
                        ProLB.Get_LBPATH(lbid_str, ref Menu_Name);
                    }
                }
                if (!string.IsNullOrEmpty(Menu_Name))
                    ((Literal)e.Item.FindControl("lit_lbstr")).Text = Menu_Name;
                else
                    ((Literal)e.Item.FindControl("lit_lbstr")).Text = "未知分类";

                string ProName = ((Product_Ent)e.Item.DataItem).ProName;
                string pagehref = string.Empty;

                int siteid = ((Product_Ent)e.Item.DataItem).SiteID;
                int menuid = ((Product_Ent)e.Item.DataItem).MenuID;

                // When WebExecute is 1, the link points to the generated static file. Otherwise it
                // points to the dynamic list page, passing LbID without its trailing comma as
                // ClassId.
                if (WebExecute == 1)//静态访问
                {
                    pagehref = GetSiteMenuUrl(siteid, menuid) + ((Product_Ent)e.Item.DataItem).FileName + HtmlExt;
                }
                else
                {
                    string LbID = ((Product_Ent)e.Item.DataItem).LbID;
                    if (!string.IsNullOrEmpty(LbID)) LbID = LbID.Substring(0, LbID.Length - 1);
                    pagehref = SysRootUrl + "/aspx/ShowPro.aspx?SiteId=" + siteid + "&MenuId=" + menuid + "&ClassId=" + LbID + "&ProId=" + ((Product_Ent)e.Item.DataItem).ProID;
                }
                ((Literal)e.Item.FindControl("lit_ProName")).Text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(pagehref) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(ProName) + "</a>";

            }
        }

        /// <summary>
        /// repMain_bind sets its own "all products" message when the keyword is empty, so the
        /// search message is written afterwards to take its place.
        /// </summary>
        void Button1_Click(object sender, EventArgs e)
        {
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), txt_KeyWork.Text.Trim());
            litMsg.Text = "<span style=\"color:red\">查找包含[" + HttpUtility.HtmlEncode(txt_KeyWork.Text.Trim()) + "]的产品</span>";
        }

        #region repMain_bind

        /// <summary>
        /// Loads the site's products, sorts them by the ViewState field and direction, and binds
        /// one pager page to the repeater. The field list names every column that ItemDataBound
        /// reads. A null or empty keyword lists all of the site's products.
        /// </summary>
        void repMain_bind(int SiteID, string KeyWork)
        {
            string[] fieldsAR = new string[] { "ProID", "SiteID", "MenuID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "uTime", "IsNew", "IsTj", "IsHot", "SortNo", "FileName" };
            ProductCollection Procollection = null;
            if (!(string.IsNullOrEmpty(KeyWork) || KeyWork == ""))
            {
                Procollection = Product.GetProductList(SiteID, KeyWork, 0, fieldsAR);
            }
            else
            {
                litMsg.Text = "<span style=\"color:red\">当前站点所有产品.</span>";
                Procollection = Product.GetProductList(SiteID, null, 0, fieldsAR);
            }

            ProductCollection.SortFields sf = (ProductCollection.SortFields)this.ViewState["Sort"];
            // IsDOWN set to true passes false as the second Sort argument; false passes true.
            if ((bool)this.ViewState["IsDOWN"])
                Procollection.Sort(sf, false);
            else
                Procollection.Sort(sf, true);

            AspNetPager1.RecordCount = Procollection.Count;

            ArrayList pageList = null;
            if (AspNetPager1.RecordCount == 0) AspNetPager1.CurrentPageIndex = 0;

            // Takes a full page when records remain past this page, otherwise only what is left.
            // With PageSize 20 and 45 records, page 2 gives 40 < 45 and takes GetRange(20, 20);
            // page 3 gives 60 ≥ 45, so lastcount = 45 - 40 = 5 and it takes GetRange(40, 5).
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                pageList = Procollection.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                int lastcount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                pageList = Procollection.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), lastcount);
            }
            // Shows the total record count followed by current page / page count, e.g. "45 ,3/3".
            this.PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount.ToString();
            this.RepMain.DataSource = pageList;
            this.RepMain.DataBind();
        }
        #endregion

        /// <summary>
        /// Stores the page the pager asks for and rebinds with the current site and keyword, since
        /// repMain_bind reads the page index from the pager.
        /// </summary>
        public  void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
        {
            this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), this.txt_KeyWork.Text.Trim());
        }


        #region ShowSiteDrp
        /// <summary>
        /// Called on the first request only. Only enabled sites are loaded (IsEnable 1). Each site
        /// item is added to both the filter list and the copy/move target list, and each list then
        /// gets a "0" placeholder at the top.
        /// </summary>
        private void ShowSiteDrp()
        {
            int intIsEnable = 1;
            WebSite_Collection siteCol = WebSite.Get_WebSiteList(intIsEnable, "SiteID", "SiteName");
            for (int i = 0; i < siteCol.Count; i++)
            {
                ListItem lItem = new ListItem();
                lItem.Value = siteCol[i].SiteID.ToString();
                lItem.Text = siteCol[i].SiteName;
                drp_SiteList.Items.Add(lItem);
                toSite_drp.Items.Add(lItem);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // The filter list starts on the default site, and the grid is bound for it right away
            // with no keyword.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
            repMain_bind(Convert.ToInt32(drp_SiteList.SelectedValue), null);

            toSite_drp.Items.Insert(0, new ListItem("请选择站点", "0"));
            // The target site list starts on its "0" placeholder, so the target menu list is
            // filled for site 0.
            ShowCopytoMenu(toSite_drp.SelectedValue);

        }
        #endregion


        #region ShowCopytoMenu
        /// <summary>
        /// Clearing first keeps repeated site changes from appending menus. Only enabled menus with
        /// the product flag set are listed, followed by a "0" placeholder at the top.
        /// </summary>
        private void ShowCopytoMenu(string SiteId)
        {
            drp_toMenu.Items.Clear();
            int intSiteId = Convert.ToInt32(SiteId);
            int intIsEnable = 1;
            int intIsProduct = 1;
            WebMenuCollection Col = WebMenu.Get_MenuList(intSiteId, intIsEnable, intIsProduct, "MenuID", "MenuName");
            for (int i = 0; i < Col.Count; i++)
            {
                ListItem lItem = new ListItem();
                lItem.Value = Col[i].MenuID.ToString();
                lItem.Text = Col[i].MenuName;
                drp_toMenu.Items.Add(lItem);
            }
            drp_toMenu.Items.Insert(0, new ListItem("选所属导航", "0"));
        }
        #endregion

        #region ShowtoProLb
        /// <summary>
        /// The category list is cleared, refilled by ProLB_HtmlControls for the chosen site and
        /// menu, then given a "0" placeholder at the top.
        /// </summary>
        void ShowtoProLb(string SiteId, string Menuid)
        {
            toProlb_drp.Items.Clear();
            ProLB_HtmlControls P_HtmlControls = new ProLB_HtmlControls(SiteId, Menuid);

            P_HtmlControls.ShowDrpProductLbID(0, ref toProlb_drp);

            toProlb_drp.Items.Insert(0, new ListItem("选择产品类别", "0"));
        }
        #endregion
    }
}
