using System;
using System.Collections;
using IxriZa.Entities;
using IxriZa.Entities.Tag;
using IxriZa.Entities.Product;
using IxriZa.Entities.Wz;
using IxriZa.Entities.Link;
using IxriZa.Collection;
using IxriZa.DAL.Tag;

namespace SolvoVel.TagAnaly
{
    /// <summary>
    /// 公用列表标签解析类
    /// </summary>
    public class ListTAG : BaseWeb
    {
        private int _SiteId = 0;
        private int _MenuId = 0;

        private string _HtmlCode = string.Empty;
        public string HtmlCode
        {
            get { return _HtmlCode; }
        }

        private TagTEMP_ent _TagTemp;//列表模板

        private string _utimeFormat = string.Empty;

        /// <summary>
        /// Reads the list template (TempTAG row TagId): ContentTAG wraps the list and holds
        /// "&lt;!-list-!&gt;", ListTAG is repeated once per item.
        /// </summary>
        public ListTAG(int TagId, int SiteId, int MenuId)
        {
            this._SiteId = SiteId;
            this._MenuId = MenuId;
            this._TagTemp = TagTEMP.Get_TagTEMP(TagId);
            _utimeFormat = ContentTAG.Set_utimeFormat(this._TagTemp.UtimeFormat);
        }

        #region 处理列表标签
        /// <summary>
        /// 把集合中的每一项按列表模板输出
        /// </summary>
        public void Handling_TagTemp(BaseCollection items, ref int CurrentPage)
        {
            Handling_TagTemp(items, ref CurrentPage, items.GetType().Name);
        }

        /// <summary>
        /// 把一页的项按列表模板输出; collectionTypeName 是这些项所属集合的类名
        /// </summary>
        public void Handling_TagTemp(ArrayList items, ref int CurrentPage, string collectionTypeName)
        {
            string ListHtml = string.Empty;
            foreach (object item in items)
            {
                switch (collectionTypeName)
                {
                    case "ProductCollection":
                        ListHtml += Handling_Product((Product_Ent)item);
                        break;
                    case "WzCollection":
                        ListHtml += Handling_Wz((Wz_Ent)item);
                        break;
                    case "WebLmCollection":
                        WebLm_ent lent = (WebLm_ent)item;
                        string LmUrl = SysRootUrl + "/aspx/uPage" + HtmlExt + "?SiteId=" + lent.SiteID + "&MenuId=" + lent.MenuID + "&LmId=" + lent.LmID;
                        if (WebExecute == 1) LmUrl = GetSiteMenuUrl(lent.SiteID, lent.MenuID) + lent.uPageFile + HtmlExt;
                        ListHtml += Handling_Item(LmUrl, lent.LmName, "", "", "", "", "", "");
                        break;
                    case "LinkCollection":
                        LinkEnt kent = (LinkEnt)item;
                        ListHtml += Handling_Item(kent.LinkUrl, kent.LinkName, kent.SiteName, kent.LogoUrl, "", "", "", "");
                        break;
                }
            }
            this._HtmlCode = this._TagTemp.ContentTAG.Replace("<!-list-!>", ListHtml);
        }

        /// <summary>
        /// 商品项: static link to its file in the menu folder, dynamic link to ShowPro
        /// </summary>
        private string Handling_Product(Product_Ent pent)
        {
            // A list with no menu (e.g. on the home page) links each product under its own menu.
            int MenuId = this._MenuId;
            if (MenuId == 0) MenuId = IxriZa.DAL.Product.Product.GetProductInfo(pent.ProID, "MenuID").MenuID;
            string Url = SysRootUrl + "/aspx/ShowPro" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + MenuId + "&ClassId=" + pent.LbID.TrimEnd(',') + "&ProId=" + pent.ProID;
            if (WebExecute == 1) Url = GetSiteMenuUrl(_SiteId, MenuId) + pent.FileName + HtmlExt;
            return Handling_Item(Url, pent.ProName, pent.ProDoc, pent.Pic1, pent.Pic2, pent.Pic3, pent.ProNo, string.Format(this._utimeFormat, pent.uTime));
        }

        /// <summary>
        /// 文章项: static link to its file in the menu folder, dynamic link to ShowAct
        /// </summary>
        private string Handling_Wz(Wz_Ent wzent)
        {
            int MenuId = this._MenuId;
            if (MenuId == 0) MenuId = IxriZa.DAL.Wz.Wz.Get_WzInfo(wzent.WzID, "MenuID").MenuID;
            string Url = SysRootUrl + "/aspx/ShowAct" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + MenuId + "&Wzlbid=" + wzent.LbID + "&WzId=" + wzent.WzID;
            if (WebExecute == 1) Url = GetSiteMenuUrl(_SiteId, MenuId) + wzent.FileName + HtmlExt;
            return Handling_Item(Url, wzent.WzTitle, wzent.WzDoc, wzent.WzPic, "", "", "", string.Format(this._utimeFormat, wzent.uTime));
        }

        /// <summary>
        /// Fills one copy of the item template: &lt;!-url-!&gt; &lt;!-title-!&gt; &lt;!-doc-!&gt;
        /// &lt;!-spic-!&gt; &lt;!-mpic-!&gt; &lt;!-bpic-!&gt; &lt;!-prono-!&gt; &lt;!-utime-!&gt;.
        /// </summary>
        private string Handling_Item(string Url, string Title, string Doc, string SPic, string MPic, string BPic, string ProNo, string uTime)
        {
            string ItemHtml = this._TagTemp.ListTAG;
            ItemHtml = ItemHtml.Replace("<!-url-!>", Url);
            ItemHtml = ItemHtml.Replace("<!-spic-!>", Get_Pic(SPic));
            ItemHtml = ItemHtml.Replace("<!-mpic-!>", Get_Pic(MPic));
            ItemHtml = ItemHtml.Replace("<!-bpic-!>", Get_Pic(BPic));
            ItemHtml = ItemHtml.Replace("<!-prono-!>", ProNo);
            ItemHtml = ItemHtml.Replace("<!-utime-!>", uTime);
            ItemHtml = ItemHtml.Replace("<!-title-!>", CutStr(Title, this._TagTemp.TitleLEN));
            ItemHtml = ItemHtml.Replace("<!-doc-!>", CutStr(Doc, this._TagTemp.DocLEN));
            return ItemHtml;
        }

        /// <summary>
        /// An item without this picture gets no image.
        /// </summary>
        private string Get_Pic(string Pic)
        {
            if (string.IsNullOrEmpty(Pic)) return string.Empty;
            return "<img src=\"" + Pic + "\" border=\"0\" />";
        }

        /// <summary>
        /// Length 0 keeps the text as it is; otherwise tags are stripped and the text is cut,
        /// e.g. 10 gives the first 10 characters plus "...", as upage[] does.
        /// </summary>
        private string CutStr(string Str, int Len)
        {
            if (Len > 0)
            {
                Str = IxriZa.Common.Funcs.NoHTML(Str);
                if (Str.Length > Len) Str = Str.Substring(0, Len) + "...";
            }
            return Str;
        }
        #endregion
    }
}
