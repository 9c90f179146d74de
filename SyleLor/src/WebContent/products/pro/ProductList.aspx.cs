/*
 * Code-behind for a product admin list page: it fills site and menu drop-downs, binds a paged,
 * sortable Repeater of products, and handles bulk actions on the rows whose "chxbox" checkboxes
 * are posted. Each action that changes or re-filters data ends by calling repMain_bind with the
 * current site, menu, keyword and the sort field held in ViewState. Sort direction ("IsDOWN"),
 * sort field ("Sort") and the class filter ("ClassId") live in ViewState and are first set on the
 * initial request, and later handlers cast them without null checks. Copy and move targets come
 * from a second chain of drop-downs (site, then menu, then category), and the category lists are
 * cached per site and menu.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Collection.Product;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Entities.Product;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using IxriZa.Common.HtmlControl;
using IxriZa.Common;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class  ProductList: ValidationPage
    {
        /// <summary>
        /// Read from the URL-decoded query string each time the page object is built; on postbacks
        /// Page_Load overwrites it with the ViewState copy, so a filter cleared by a drop-down
        /// change stays cleared.
        /// </summary>
        string ClassId = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.QueryString["ClassId"]);
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, not only the first, because postback events
            // are raised after Page_Load and need a handler already attached by then.
            this.Button1.Click += new EventHandler(Button1_Click);
            this.drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            this.drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);

            this.RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.toSite_drp.SelectedIndexChanged += new EventHandler(toSite_drp_SelectedIndexChanged);
            this.drp_toMenu.SelectedIndexChanged += new EventHandler(drp_toMenu_SelectedIndexChanged);
            this.btn_Del.Click += new EventHandler(btn_Del_Click);
            this.btn_Sort.Click += new EventHandler(btn_Sort_Click);
            this.btn_Copy.Click += new EventHandler(btn_Copy_Click);
            this.btn_Move.Click += new EventHandler(btn_Move_Click);
            this.link_sort.Click += new EventHandler(link_sort_Click);
            this.link_prono.Click += new EventHandler(link_prono_Click);
            this.link_proname.Click += new EventHandler(link_proname_Click);
            this.link_utime.Click += new EventHandler(link_utime_Click);



            // The initial request sets the defaults that every later handler casts out of
            // ViewState; without them the (bool) and enum casts would fail on the first postback.
            if (!IsPostBack)
            {
                this.ViewState["IsDOWN"] = true; //默认降序排序
                this.ViewState["Sort"] = ProductCollection.SortFields.uTime;
                this.ViewState["ClassId"] = ClassId;

                // ShowSiteDrp goes on to fill the menu list, which binds the first page of
                // products.
                ShowSiteDrp();
            }
            else ClassId = (string)this.ViewState["ClassId"];
        }

        /// <summary>
        /// Each header link flips the direction even when it switches to a different field, so a
        /// new column can open in either order depending on the previous click.
        /// </summary>
        private void link_utime_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"]) ViewState["IsDOWN"] = false; else ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.uTime;
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void link_proname_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"]) ViewState["IsDOWN"] = false; else ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.ProName;
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void link_prono_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"]) ViewState["IsDOWN"] = false; else ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.ProNo;
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void link_sort_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"]) ViewState["IsDOWN"] = false; else ViewState["IsDOWN"] = true;
            this.ViewState["Sort"] = ProductCollection.SortFields.SortNo;
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }




        /// <summary>
        /// The row's buttons carry the flag to toggle in CommandArgument (0 = IsNew, 1 = IsTj, 2 =
        /// IsHot) and the product ID in CommandName.
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int Command = Convert.ToInt32(e.CommandArgument.ToString());
            int ProId = Convert.ToInt32(e.CommandName);
            // The current flag values are read from the store rather than from the row, so the
            // toggle uses stored state.
            Product_Ent ent = Product.GetProductInfo(ProId, new string[] { "IsNew", "IsTj", "IsHot" });
            string[] temp = null;
            string doit = string.Empty;
           

            // A flag of 1 is written as "0" and any other value as "1"; for example IsTj 0 becomes
            // "1". Any other command number updates nothing but still rebinds.
            switch (Command)
            {
                case 0: doit = (ent.IsNew == 1) ? "0" : "1";
                    temp = new string[] { doit };
                    Product.Product_Update(temp, ProId, new string[] { "IsNew" });
                    break;
                case 1: doit = (ent.IsTj == 1) ? "0" : "1";
                    temp = new string[] { doit };
                    Product.Product_Update(temp, ProId, new string[] { "IsTj" });
                    break;
                case 2: doit = (ent.IsHot == 1) ? "0" : "1";
                    temp = new string[] { doit };
                    Product.Product_Update(temp, ProId, new string[] { "IsHot" });
                    break;
            }


            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void btn_Move_Click(object sender, EventArgs e)
        {
            // The posted checkbox values arrive as one comma-joined string; a missing field
            // becomes empty, which splits to no IDs and leaves the later calls an empty list.
            string Name = Request.Form.Get("chxbox") ?? string.Empty;

            string[] IDList = Name.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // The target site, menu and category are passed as the raw selected values, including
            // the "0" placeholders when nothing has been chosen.
            Product.ProductMoveTo(IDList, this.toSite_drp.SelectedValue, this.drp_toMenu.SelectedValue, this.toProlb_drp.SelectedValue);
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void btn_Copy_Click(object sender, EventArgs e)
        {
            string Name = Request.Form.Get("chxbox") ?? string.Empty;

            string[] IDList = Name.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            Product.ProductCopyTo(IDList, this.toSite_drp.SelectedValue, this.drp_toMenu.SelectedValue, this.toProlb_drp.SelectedValue);
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void btn_Sort_Click(object sender, EventArgs e)
        {
            string Name = Request.Form.Get("chxbox") ?? string.Empty;

            string[] IDList = Name.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < IDList.Length; i++)
            {
                // Each checked row posts its new order number in a form field named "SortNo_"
                // followed by its ID; only checked rows are updated.
                string sortno = Request.Form.Get("SortNo_" + IDList[i]);
                string[] temp = { sortno };
                Product.Product_Update(temp, Convert.ToInt32(IDList[i]), new string[] { "SortNo" });
            }
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            // File extension for generated static pages, used to rebuild each product's page path.
            string htmlext = Funcs.GetConfigValue("htmlext");//扩展名

            string Name = Request.Form.Get("chxbox") ?? string.Empty;

            string[] IDList = Name.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Physical files are removed before the records, because the page path and picture
            // paths are read from each product record and are gone once it is deleted.
            foreach (string ProID in IDList)
            {
                //获取该产品信息,删除物理文件
                Product_Ent Tp = Product.GetProductInfo(Convert.ToInt32(ProID),
                    new string[] { "SiteID", "MenuID", "Pic1", "Pic2", "Pic3","FileName" });

                string NavFolderUrl = GetSiteMenuUrl(Tp.SiteID, Tp.MenuID);

                // The static page path is the site/menu folder URL plus the stored file name plus
                // the configured extension, mapped to disk.
                Funcs.DeleteFile(Server.MapPath(NavFolderUrl+Tp.FileName + htmlext));

                Funcs.DeleteFile(Server.MapPath(Tp.Pic1));
                Funcs.DeleteFile(Server.MapPath(Tp.Pic2));
                Funcs.DeleteFile(Server.MapPath(Tp.Pic3));
            }

            //删除选中的产品
            Product.Products_delete(IDList);

            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        private void drp_toMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the target category list for the chosen target site and menu.
            ShowtoProLb(toSite_drp.SelectedValue, drp_toMenu.SelectedValue);
        }


        private void toSite_drp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the target site only refills the target menu list; the category list is
            // refilled when a menu is chosen.
            ShowCopytoMenu(toSite_drp.SelectedValue);
        }



        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items have no DataItem, so only data rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                string enableImgUrl = SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                string disableImgUrl = SysRootUrl + "/SyleLor_Manager/images/disable.gif";


                //设定 是否 新建 推荐 ....等 参数
                int IsNew = ((Product_Ent)e.Item.DataItem).IsNew;
                int IsTj = ((Product_Ent)e.Item.DataItem).IsTj;
                int IsHot = ((Product_Ent)e.Item.DataItem).IsHot;

                ((ImageButton)e.Item.FindControl("ImageButton_isnew")).ImageUrl = (IsNew == 1) ? enableImgUrl : disableImgUrl;
                ((ImageButton)e.Item.FindControl("ImageButton_istj")).ImageUrl = (IsTj == 1) ? enableImgUrl : disableImgUrl;
                ((ImageButton)e.Item.FindControl("ImageButton_ishot")).ImageUrl = (IsHot == 1) ? enableImgUrl : disableImgUrl;



                string ProName = ((Product_Ent)e.Item.DataItem).ProName;
                string UrlName = string.Empty;

                int SiteID = ((Product_Ent)e.Item.DataItem).SiteID;
                int MenuID = ((Product_Ent)e.Item.DataItem).MenuID;
                // With WebExecute equal to 1 the link points at the product's generated static
                // page; otherwise it points at the dynamic ShowPro.aspx page with the IDs in the
                // query string.
                if(WebExecute==1)
                {
                UrlName = GetSiteMenuUrl(SiteID, MenuID) + ((Product_Ent)e.Item.DataItem).FileName + HtmlExt;
                }
                else
                {
                    string LbID = ((Product_Ent)e.Item.DataItem).LbID;
                    // The last character of the stored category ID string is dropped before it
                    // goes into the URL; for example "12," becomes "12".
                    if (!string.IsNullOrEmpty(LbID)) LbID = LbID.Substring(0, LbID.Length - 1);
                    UrlName = SysRootUrl + "/aspx/ShowPro.aspx?SiteId=" + SiteID + "&MenuId=" + MenuID + "&ClassId=" + LbID + "&ProId=" + ((Product_Ent)e.Item.DataItem).ProID;
                }

                ((Literal)e.Item.FindControl("lit_ProName")).Text = "<a href=\"" + HttpUtility.HtmlAttributeEncode(UrlName) + "\" target=\"_blank\">"+HttpUtility.HtmlEncode(ProName)+"</a>";
            }
        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a menu drops both the class filter and the keyword, so the list shows the
            // whole menu.
            this.ViewState["ClassId"] = ClassId = null;
            repMain_bind(null, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), string.Empty, (ProductCollection.SortFields)ViewState["Sort"]);
        }



        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
            // The message shows the trimmed keyword, HTML-encoded because litMsg emits raw text.
            litMsg.Text ="查找包含[" + HttpUtility.HtmlEncode(txt_KeyWork.Text.Trim()) + "]的产品";
        }

        //绑定产品产品列表
        private void repMain_bind(string ClassId, int SiteID, int MenuId, string KeyWork, ProductCollection.SortFields Sort)
        {
            string[] Fields = {"ProID","SiteID","MenuID","LbID","ProNo","ProName","Pic1","Pic2","Pic3","uTime",
                              "IsNew","IsTj","IsHot","SortNo","FileName"};

            litMsg.Text = "当前站点所有产品.";
            // Starts from every product of the site and menu; the class and keyword branches below
            // replace this list rather than narrowing it.
            ProductCollection product = Product.GetProductList(SiteID, MenuId, null, 0, Fields);
            //按类查找
            if (!string.IsNullOrEmpty(ClassId))
            {
                // A class filter replaces the site/menu list with the products of that class.
                product = Product.GetProductList(ClassId, 0, Fields);
                string LBID = ClassId;
                string LBPATH = string.Empty;

                // For a comma-separated class path only the last ID names the category whose path
                // is shown; for example "3,7" looks up "7".
                if (ClassId.IndexOf(",") != -1) LBID = ClassId.Substring(ClassId.LastIndexOf(",") + 1);
                ProLB.Get_LBPATH(LBID, ref LBPATH);
                litMsg.Text = "所属分类：" + LBPATH;
            }

            //按关键字查找
            if (!string.IsNullOrEmpty(KeyWork) && KeyWork != "")
            {
                // A keyword search runs against the site and menu and replaces any class result,
                // while the class path message set above is left as it is.
                product = Product.GetProductList(SiteID, MenuId, KeyWork, 0, Fields);
            }

            //产品列表排序
            if ((bool)ViewState["IsDOWN"]) product.Sort(Sort, false); else product.Sort(Sort, true);

            


            AspNetPager1.RecordCount = product.Count;//记录总数 

            ArrayList newProductList = null;

            if(AspNetPager1.RecordCount==0)
                AspNetPager1.CurrentPageIndex = 0;

            // Page indexes start at 1 here; a full page is taken while the page's end lies inside
            // the record count, else only the remainder. With PageSize 10 and 25 records, page 2
            // takes GetRange(10, 10) and page 3 takes 25 - 20 = 5 items from index 20.
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                newProductList = product.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                int tt = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                newProductList = product.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), tt);
            }

            //记录页数信息
            PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount;

            this.RepMain.DataSource = newProductList;
            this.RepMain.DataBind();
        }

        //当前页改变
        public void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index is stored before rebinding because repMain_bind computes the slice
            // from CurrentPageIndex.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), txt_KeyWork.Text.Trim(),
                (ProductCollection.SortFields)ViewState["Sort"]);
        }


        //绑定站点下拉列表
        private void ShowSiteDrp()
        {
            //根据用户标识信息获取该用户有权管理的站点
            int IsAct = 1;
            // Only sites with IsAct 1 are listed, with just the ID and name fields loaded.
            WebSite_Collection list = WebSite.Get_WebSiteList(IsAct, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].SiteID.ToString();
                item.Text = list[i].SiteName;

                this.drp_SiteList.Items.Add(item);
                // The same ListItem instance is added to both drop-downs.
                this.toSite_drp.Items.Add(item);
            }

            // The "0" placeholder goes in first position in both lists after the real sites are
            // added.
            this.drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            this.toSite_drp.Items.Insert(0, new ListItem("请选择站点", "0"));

            // The default site is preselected, and the menu list and first product bind follow
            // from it.
            this.drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();

            ShowMenuDrp(drp_SiteList.SelectedValue);//按默认站点设置显示菜单
            ShowCopytoMenu(toSite_drp.SelectedValue);
        }

        //根据选中的站点绑定菜单下拉列表
        private void ShowMenuDrp(string SiteId)
        {
            // Cleared first so switching sites does not pile up old menus.
            drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);

            int isEnabled = 1; //在前台是否启用，默认为启用使用。
            int AttRib = 1;
            WebMenuCollection list = WebMenu.Get_MenuList(siteid, isEnabled, AttRib, new string[] { "MenuID", "MenuName" });
            int i = 0;
            while (i < list.Count)
            {
                ListItem item = new ListItem();
                item.Value = list[i].MenuID.ToString();
                item.Text = list[i].MenuName;
                this.drp_MenuList.Items.Add(item);
                i++;
            }

            // When the site has no enabled menus a "0" placeholder is added so the list still has
            // a value for repMain_bind to convert.
            if (drp_MenuList.Items.Count == 0) drp_MenuList.Items.Add(new ListItem("请选所属栏目", "0"));

            // On a site change the class filter from the query string no longer applies and is
            // dropped; on the first request it is kept so the page opens filtered.
            if (IsPostBack) this.ViewState["ClassId"] = ClassId = null;
            if (!string.IsNullOrEmpty(drp_MenuList.SelectedValue))
                repMain_bind(ClassId, Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), this.txt_KeyWork.Text.Trim(), (ProductCollection.SortFields)ViewState["Sort"]);
        }

        //绑定复制到下拉菜单
        private void ShowCopytoMenu(string SiteId)
        {
            drp_toMenu.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);

            int isEnabled = 1; //在前台是否启用，默认为启用使用。
            int AttRib = 1;
            WebMenuCollection list = WebMenu.Get_MenuList(siteid, isEnabled, AttRib, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].MenuID.ToString();
                item.Text = list[i].MenuName;

                this.drp_toMenu.Items.Add(item);
            }
            // The placeholder is inserted after the menus, so it sits first and has value "0".
            drp_toMenu.Items.Insert(0, new ListItem("选所属导航", "0"));
        }

        //绑定复制/移动产品到 产品分类 
        private void ShowtoProLb(string SiteId, string Menuid)
        {
            this.toProlb_drp.Items.Clear();
            // The cache key joins this control's client ID with the site and menu IDs, so each
            // site/menu pair gets its own entry.
            string key = this.toProlb_drp.ClientID + SiteId + Menuid;
            if (Read_Cache(key) != null)
            {
                foreach (ListItem item in (ListItem[])Read_Cache(key))
                {
                    // New ListItem objects are built from the cached ones so the cached array is
                    // not attached to this control.
                    this.toProlb_drp.Items.Add(new ListItem(item.Text, item.Value));
                }
            }
            else
            {
                ProLB_HtmlControls hc = new ProLB_HtmlControls(SiteId, Menuid);
                hc.ShowDrpProductLbID(0, ref this.toProlb_drp);
                // The placeholder is added before the list is copied, so cached entries already
                // include it.
                this.toProlb_drp.Items.Insert(0, new ListItem("选择产品类别", "0"));
                ListItem[] items = new ListItem[this.toProlb_drp.Items.Count];
                this.toProlb_drp.Items.CopyTo(items, 0);
                Set_Cache(key, items);
            }
        }

    }
}
