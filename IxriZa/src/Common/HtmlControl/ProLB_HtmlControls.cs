/*
 * Fills DropDownList and TreeView controls with the product categories of one site and menu,
 * walking the category tree depth-first from a given parent. The list and the tree both recurse
 * one level at a time, querying ProLB.Get_ProLBList for the children of each parent and building
 * each child's comma-terminated ID path by appending its ID to the parent's path. The site, the
 * menu and the link page are fixed at construction and shared by every call.
 */
using System;
using System.Web.UI.WebControls;
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;

namespace IxriZa.Common.HtmlControl
{
    /// <summary>
    /// 产品类别的下拉列表和树
    /// </summary>
    public class ProLB_HtmlControls
    {
        private int _SiteId;
        private int _MenuId;
        private string _UrlFile = string.Empty;

        /// <summary>
        /// 站点和栏目下的产品类别
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        public ProLB_HtmlControls(string SiteId, string MenuId)
        {
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text.
            this._SiteId = Convert.ToInt32(SiteId);
            this._MenuId = Convert.ToInt32(MenuId);
        }

        /// <summary>
        /// 站点和栏目下的产品类别,树节点链接到 UrlFile
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="UrlFile">树节点链接的页面</param>
        public ProLB_HtmlControls(string SiteId, string MenuId, string UrlFile)
            : this(SiteId, MenuId)
        {
            this._UrlFile = UrlFile;
        }

        /// <summary>
        /// 类别路径:根类为空,其它为 "1,4,3,"
        /// </summary>
        private string Get_LbPath(int LbId)
        {
            string ids = string.Empty;
            if (LbId != 0)
            {
                // GetAny_ParentLBID fills ids through its ref argument. The trailing comma lets
                // each child path be formed by plain concatenation, and root 0 starts from an
                // empty prefix.
                ProLB.GetAny_ParentLBID(LbId.ToString(), ref ids);
                ids += ",";
            }
            return ids;
        }

        /// <summary>
        /// 按层级缩进的类别名称
        /// </summary>
        private string Get_LbText(string LbName, int Level)
        {
            if (Level == 0)
                return LbName;
            // Example: level 2 gives four full-width spaces, then "├ " and the name, so deeper
            // categories sit further right in the list.
            return new string('　', Level * 2) + "├ " + LbName;
        }

        #region 下拉列表(值为类别ID)
        /// <summary>
        /// 把 ParentId 下的所有类别加入下拉列表,值为类别ID
        /// </summary>
        public void Showdrp_LBID(int ParentId, ref DropDownList drp)
        {
            ShowDrp(ParentId, string.Empty, 0, drp, false);
        }
        #endregion

        #region 下拉列表(值为类别路径)
        /// <summary>
        /// 把 ParentId 下的所有类别加入下拉列表,值为类别路径,如 "1,4,3,"
        /// </summary>
        public void ShowDrpProductLbID(int ParentId, ref DropDownList drp)
        {
            ShowDrp(ParentId, Get_LbPath(ParentId), 0, drp, true);
        }
        #endregion

        /// <summary>
        /// 递归加入 ParentId 的下级类别; PathValue 为 true 时值为类别路径, 否则为类别ID
        /// </summary>
        private void ShowDrp(int ParentId, string ParentPath, int Level, DropDownList drp, bool PathValue)
        {
            // One query runs for each category visited, and each child's subtree is added right
            // after it, so the list reads in tree order.
            ProLBCollection Items = ProLB.Get_ProLBList(_SiteId, _MenuId, ParentId, "LbID", "LbName");
            foreach (ProLB_Ent Item in Items)
            {
                // Example: under root 0, category 1 gets path "1," and its child 4 gets "1,4,".
                string path = ParentPath + Item.LbID.ToString() + ",";
                drp.Items.Add(new ListItem(Get_LbText(Item.LbName, Level), PathValue ? path : Item.LbID.ToString()));
                ShowDrp(Item.LbID, path, Level + 1, drp, PathValue);
            }
        }

        #region 树
        /// <summary>
        /// 把 ParentId 下的所有类别加入树(Parent 为 null 时加到根).
        /// 节点值为类别ID,链接 UrlFile?LbID=3&amp;ClassId=1,4,3 在 mainFrame 中打开; flag 为 true 时显示复选框
        /// </summary>
        public void ShowTREE(int ParentId, TreeNode Parent, ref TreeView tv, bool flag)
        {
            ShowTREE(ParentId, Get_LbPath(ParentId), Parent, ref tv, flag);
        }

        private void ShowTREE(int ParentId, string ParentPath, TreeNode Parent, ref TreeView tv, bool flag)
        {
            ProLBCollection Items = ProLB.Get_ProLBList(_SiteId, _MenuId, ParentId, "LbID", "LbName");
            foreach (ProLB_Ent Item in Items)
            {
                string path = ParentPath + Item.LbID.ToString() + ",";
                TreeNode node = new TreeNode(Item.LbName, Item.LbID.ToString());
                // ClassId carries the path without its final comma, e.g. "1,4,3", while LbID is
                // the node's own ID.
                node.NavigateUrl = _UrlFile + "?LbID=" + Item.LbID.ToString() + "&ClassId=" + path.TrimEnd(',');
                node.Target = "mainFrame";
                node.ShowCheckBox = flag;
                // A null Parent puts the nodes of this level at the tree root; each recursive call
                // passes the node just created as the parent.
                if (Parent == null)
                    tv.Nodes.Add(node);
                else
                    Parent.ChildNodes.Add(node);
                ShowTREE(Item.LbID, path, node, ref tv, flag);
            }
        }
        #endregion
    }
}
