/*
 * Manages the product category tree for a chosen site and navigation menu. The first load fills
 * the site and menu dropdowns and draws the tree, optionally preselecting the site and menu from
 * the query string. Changing either dropdown redraws the tree. Button1 deletes the checked
 * categories in two passes. The first pass aborts everything if any checked node has children or
 * any product. The second pass removes each node from the tree, deletes its record and deletes
 * that category's generated list pages from the menu's folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using System.Collections.Generic;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using IxriZa;
using IxriZa.Common;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Entities.Product;
using IxriZa.Common.HtmlControl;   

namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public partial class ProTree : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handlers are wired on every request so that postback events fire.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                ShowSiteDrp();
            }

        }
        #region 删除分类

        void Button1_Click(object sender, EventArgs e)
        {
            // The configured extension of the generated pages is used in the file search pattern
            // below.
            string htmlext = Funcs.GetConfigValue("htmlext");
            
            // 先取出选中的节点, 循环中删除节点会改变 CheckedNodes
            TreeNode[] CheckedNodes = new TreeNode[TreeView1.CheckedNodes.Count];
            TreeView1.CheckedNodes.CopyTo(CheckedNodes, 0);
            // 先检查全部选中的分类, 有一个不能删除时一个也不删除
            for (int i = 0; i < CheckedNodes.Length; i++)
            {
                if (CheckedNodes[i].ChildNodes.Count > 0)
                {
                    ShowMsgModal("请先删除子分类！");
                    return;
                }
                string CurrentLBIds = string.Empty;
                // Category ids for the checked node are collected into CurrentLBIds through the
                // ref argument. A single product returned for those ids blocks the whole delete;
                // only the ProID column is requested because only the count matters.
                ProLB.GetAny_ParentLBID(CheckedNodes[i].Value, ref CurrentLBIds);
                if (Product.GetProductList(CurrentLBIds, 0, new string[1] { "ProID" }).Count > 0)
                {
                    ShowMsgModal("对不起！当前类别存在产品信息，为保证数据完整性，不能直删除。");
                    return;
                }
            }
            for (int i = 0; i < CheckedNodes.Length; i++)
            {
                string LbID = CheckedNodes[i].Value;
                #region 判断是否有子节点
                if (CheckedNodes[i].ChildNodes.Count == 0)
                {
                    // Nodes at depth 0 are roots held in TreeView1.Nodes; deeper nodes are removed
                    // from their parent's ChildNodes.
                    if (CheckedNodes[i].Depth > 0)
                        CheckedNodes[i].Parent.ChildNodes.Remove(CheckedNodes[i]);
                    else
                        TreeView1.Nodes.Remove(CheckedNodes[i]);
                }
                else
                    throw new ExecutionEngineException("请先删除子分类！");
		
		        #endregion

                #region 取出站点ID、导航ID、产品LBID、产品栏目别名、栏目的存放路径
                //取出站点ID、导航ID、产品LBID
                ProLB_Ent ent = ProLB.Get_ProLbInfo(Convert.ToInt32(LbID
                    ), "SiteID", "MenuID", "Alias");
                //获取栏目存放路径
                string webmenuUrl = GetSiteMenuUrl(ent.SiteID, ent.MenuID);
                // The category's site, menu and alias were read before this delete because they
                // are still needed to find its page files.
                ProLB.Delete(LbID, false);
                // The pattern alias + "_*" + ext also matches names with more text after the
                // underscore. For example, alias "shoes" with ".html" matches both shoes_3.html
                // and shoes_red_2.html.
                string[] files = System.IO.Directory.GetFiles(Server.MapPath(webmenuUrl)
             , ent.Alias + "_*" + htmlext);
                foreach (string obj in files)
                {
                    //只删除本类别的列表页(别名_页码)
                    int page;
                    // The part after "alias_" must parse as an integer. "shoes_3" leaves "3" and
                    // the file is deleted, while "shoes_red_2" leaves "red_2" and the file is
                    // kept.
                    if (int.TryParse(System.IO.Path.GetFileNameWithoutExtension(obj).Substring(ent.Alias.Length + 1), out page))
                        System.IO.File.Delete(obj);
                }
            }
            #endregion

        }
        #endregion
        #region TreeView变更

        protected void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTree();
        }
        #endregion

        #region 分类显示
        private void ShowTree()
        {
            // The tree is cleared first so that redrawing it for another site or menu does not add
            // the nodes again.
            TreeView1.Nodes.Clear();
            // An empty selection, as when the list has no items, is treated as menu 0.
            int MenuId = drp_MenuList.SelectedValue == "" ? 0 : Convert.ToInt32(drp_MenuList.SelectedValue);
            ProLB_HtmlControls pl = new ProLB_HtmlControls(drp_SiteList.SelectedValue, MenuId.ToString(), "EditProLB.aspx");
            pl.ShowTREE(0,null, ref TreeView1,true);
        }
        #region 站点选择变更
        protected void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The menu list is rebuilt before the tree is drawn because ShowTree reads the menu
            // selection.
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowTree();
        }
        #endregion
        #endregion
        private void ShowSiteDrp()
        {
            int UseState = 1;
            WebSite_Collection obj = WebSite.Get_WebSiteList(UseState,"SiteID", "SiteName");

            for (int i = 0; i < obj.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = obj[i].SiteID.ToString();
                item.Text = obj[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // The default site is shown first; the query string may then override it.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
            ShowMenuDrp(drp_SiteList.SelectedValue);
            string SiteId = Request.QueryString.Get("SiteID");
            string MenuID = Request.QueryString.Get("MenuID");
            // The override applies only when both SiteID and MenuID are present. The menu list is
            // rebuilt for the query's site before MenuID is selected, so that the value exists in
            // the list.
            if (!String.IsNullOrEmpty(SiteId) && !String.IsNullOrEmpty(MenuID))
            {
                drp_SiteList.SelectedValue = SiteId;
                ShowMenuDrp(SiteId);
                drp_MenuList.SelectedValue = MenuID;        
            }
            ShowTree();

        }

        /// <summary>
        /// 导航下拉框
        /// </summary>
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);
            int IsAct = 1;
            int AttRib = 1;
            // Only menus matching IsAct 1 and AttRib 1 are requested.
            WebMenuCollection obj = WebMenu.Get_MenuList(siteid, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < obj.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = obj[i].MenuID.ToString();
                item.Text = obj[i].MenuName;
                drp_MenuList.Items.Add(item);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选导航", "0"));
            // When any menu exists, the first real one is selected instead of the placeholder.
            // With two menus, for example, index 1 is the first of them, and the tree shows its
            // categories.
            if (drp_MenuList.Items.Count > 1)
                drp_MenuList.SelectedIndex = 1;
        }
    }
}
