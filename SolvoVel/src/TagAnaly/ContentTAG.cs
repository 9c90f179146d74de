/*
 * Fills one content-tag template with the data of a single product or article. The constructor
 * loads the tag's content template and converts its time format code. Handling_ProContent or
 * Handling_WzContent then replaces each <!-name-!> placeholder in turn and publishes the result
 * through HtmlCode. Products also get generated HTML for their files, pictures, extra fields and
 * tabbed description fields, while articles blank the placeholders they have no data for. Because
 * replacements overwrite the stored template, each instance serves one handling call.
 */
using System;
using IxriZa.Entities.Product;
using IxriZa.DAL.Product;
using IxriZa.Collection.Product;
using IxriZa.DAL.Tag;

namespace SolvoVel.TagAnaly
{
    /// <summary>
    /// 公用内容标签解析类
    /// </summary>
    public class ContentTAG:BaseWeb
    {
        private int _SiteId=0;
        private int _MenuId = 0;

        /// <summary>
        /// Empty until one of the Handling_ methods has run.
        /// </summary>
        private string _HtmlCode = string.Empty;
        public string HtmlCode
        {
            get { return _HtmlCode; }
        }

        /// <summary>
        /// Each replacement rewrites this field in place, so a second Handling_ call on the same
        /// instance finds no placeholders left.
        /// </summary>
        private string _ContentTAG = string.Empty;//用来保存未处理的Html

        private string _utimeFormat = string.Empty;

        public ContentTAG(int SiteId,int MenuId,int TagId)
        {
            this._SiteId = SiteId;
            this._MenuId = MenuId;
            // The content template and the time format code both come from the tag description for
            // TagId.
            this._ContentTAG =TagTEMP.Get_TagDESC(TagId).ContentTAG;//内容模板
            _utimeFormat = Set_utimeFormat(TagTEMP.Get_TagDESC(TagId).uTimeFormat);
        }

        #region 处理商品内容标签
        /// <summary>
        /// 把商品的内容标签替换成商品信息
        /// </summary>
        /// <param name="ProId">商品Id</param>
        public void Handling_ProContent(int ProId,string lytitle,int FrmId)
        {
            Product_Ent pent = Product.GetProductInfo(ProId);

            this._ContentTAG = this._ContentTAG.Replace("<!-title-!>", pent.ProName);
            this._ContentTAG = this._ContentTAG.Replace("<!-prono-!>", pent.ProNo);
            this._ContentTAG = this._ContentTAG.Replace("<!-doc-!>", pent.ProDoc);
            // Each picture placeholder shows its own image size but opens Pic3 in the lightbox on
            // click.
            this._ContentTAG = this._ContentTAG.Replace("<!-spic-!>", "<a href=\"javascript:ShowLightBox('" + pent.Pic3 + "');\"><img src=\"" + pent.Pic1 + "\" id=\"spic\" border=\"0\"  style=\"cursor:pointer\" /></a>");
            this._ContentTAG = this._ContentTAG.Replace("<!-mpic-!>", "<a href=\"javascript:ShowLightBox('" + pent.Pic3 + "');\"><img src=\"" + pent.Pic2 + "\" id=\"mpic\" border=\"0\" style=\"cursor:pointer\" /></a>");
            this._ContentTAG = this._ContentTAG.Replace("<!-bpic-!>", "<a href=\"javascript:ShowLightBox('" + pent.Pic3 + "');\"><img src=\"" + pent.Pic3 + "\" id=\"bpic\" border=\"0\" style=\"cursor:pointer\" /></a>");
            // With time format code 0 or an unknown code the format string is empty, string.Format
            // returns an empty string, and the time placeholder simply disappears.
            this._ContentTAG = this._ContentTAG.Replace("<!-utime-!>", string.Format(this._utimeFormat, pent.uTime));
            
            string ContentTAGDesc = string.Empty;
            // Each description field becomes a name item followed by a nested list holding its
            // value.
            foreach(DescField_Ent dent in pent.DescFieldItems)
            {
                ContentTAGDesc += "<li>" + dent.FieldName + "</li>";
                ContentTAGDesc += "<ul><li>" + dent.FieldValue + "</li></ul>";
            }

            this._ContentTAG = this._ContentTAG.Replace("<!-content-!>", ContentTAGDesc);
            this._ContentTAG = this._ContentTAG.Replace("<!-extfield-!>", Get_ExtField(ProId.ToString()));
            // The product name is passed so the message form inside the tabs can show it.
            this._ContentTAG = this._ContentTAG.Replace("<!-extdesc-!>", Get_ExtDescField(ProId.ToString(),pent.ProName,lytitle,FrmId));
            this._ContentTAG = this._ContentTAG.Replace("<!-piclist-!>", Get_PicList(ProId.ToString(), pent.Pic2));
            this._ContentTAG = this._ContentTAG.Replace("<!-downlist-!>", Get_FileList(ProId.ToString()));

            this._HtmlCode = this._ContentTAG;
        }

        /// <summary>
        /// 处理文章的内容标签
        /// </summary>
        /// <param name="Wzid">文章ID</param>
        public void Handling_WzContent(int Wzid)
        {
            IxriZa.Entities.Wz.Wz_Ent wzent = IxriZa.DAL.Wz.Wz.Get_WzInfo(Wzid);

            this._ContentTAG = this._ContentTAG.Replace("<!-title-!>", wzent.WzTitle);
            // Placeholders an article has no data for are replaced with empty strings, so none
            // remain visible in the output.
            this._ContentTAG = this._ContentTAG.Replace("<!-prono-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-doc-!>", wzent.WzDoc);
            // The article shows WzPic and opens WzPic1 in the lightbox.
            this._ContentTAG = this._ContentTAG.Replace("<!-spic-!>", "<a href=\"javascript:ShowLightBox('" + wzent.WzPic1 + "');\"><img src=\"" + wzent.WzPic + "\" id=\"spic\" border=\"0\"  style=\"cursor:pointer\" /></a>");
            this._ContentTAG = this._ContentTAG.Replace("<!-mpic-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-bpic-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-utime-!>", string.Format(this._utimeFormat, wzent.uTime));
            // Articles put their body directly into the content placeholder instead of the field
            // list used for products.
            this._ContentTAG = this._ContentTAG.Replace("<!-content-!>", wzent.WzContent);

            this._ContentTAG = this._ContentTAG.Replace("<!-extfield-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-extdesc-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-piclist-!>", "");
            this._ContentTAG = this._ContentTAG.Replace("<!-downlist-!>","");

            this._HtmlCode = this._ContentTAG;
            
        }

        /// <summary>
        /// 取得下载列表
        /// </summary>
        /// <param name="ProId">商品Id</param>
        /// <returns>返回Html字符串</returns>
        private string Get_FileList(string ProId)
        {
            string filelist = string.Empty;

            ProductFileCollection fents = Product.GetProductFiles(ProId);

            foreach (ProductFile_Ent fent in fents)
            {             
                // Links are separated by a non-breaking space; a product with no files yields an
                // empty string.
                filelist += "<a href=\"" + fent.FilePath + "\">" + fent.FileName + "</a>&nbsp;";
            }

            return filelist;
        }
        /// <summary>
        /// Builds a one-row thumbnail strip. Each thumbnail shows Pic1 at width 50, previews Pic2
        /// on hover through selectpic, restores sPic on mouseout through outpic, and opens Pic3 on
        /// click. The table wrapper is emitted even when there are no pictures.
        /// </summary>
        private string Get_PicList(string ProId,string sPic)
        {
            ProductPicCollection fents = Product.GetProductPics(ProId);
            string sitem=string.Empty;

            foreach (ProductPic_Ent fent in fents)
            {
                sitem += "<td><a href=\"javascript:ShowLightBox('" + fent.Pic3 + "');\"><img src=\"" + fent.Pic1 + "\" width=\"50\" onmouseover=\"selectpic('" + fent.Pic2 + "');\" onmouseout=\"outpic('" + sPic + "');\" border=\"0\" /></a></td>";
            }
            sitem = "<table width=\"100\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\"><tr>" + sitem + "</tr></table>";
            return sitem;
        }

        /// <summary>
        /// 取得附加字段并生成表格并返回
        /// </summary>
        /// <param name="ProId">商品Id</param>
        /// <returns>返回Html代码</returns>
        private string Get_ExtField(string ProId)
        {
            string ExtFieldList = string.Empty;

            PostFieldCollection fents = Product.GetPostFieldList(ProId);
            string fieldtable = string.Empty;

            foreach (PostField_Ent fent in fents)
            {
                fieldtable += "<tr>";

                fieldtable += "<td>" + fent.FieldName + ":</td><td>" + fent.FieldValue + "</td>";

                fieldtable += "</tr>";
            }

            // Without any fields the result is an empty string, not an empty table.
            if (!string.IsNullOrEmpty(fieldtable))
                ExtFieldList = "<table>" + fieldtable + "</table>";

            return ExtFieldList;
        }
        
        /// <summary>
        /// 取得自定义字段并生成页面元素
        /// </summary>
        /// <param name="ProId">商品Id</param>
        /// <returns>返回Html元素</returns>
        private string Get_ExtDescField(string ProId,string ProName, string lytitle,int FrmId)
        {
            string extdesc = string.Empty;

            DescFieldCollection fents = Product.GetDescFieldList(ProId);
            string desctab = string.Empty;
            string descpane = string.Empty;

            int hfirst = 0;
            // nodecount is the total tab count passed to Opendesc. It counts one tab per field,
            // plus one message tab when lytitle is anything but the text null in any letter case.
            // For example, 2 fields with lytitle "Ask" give 3.
            int nodecount = fents.Count;

            if (lytitle.ToLower() != "null") nodecount = nodecount + 1;
     
            foreach (DescField_Ent fent in fents)
            {
		        // Tab and pane ids share the index hfirst, as in DescHead0 with desc0. Only index
		        // 0 starts visible and carries the onclicktd class.
		        if(hfirst!=0)
		        {
                    desctab += "<td id=\"DescHead" + hfirst + "\" onclick=\"Opendesc(\'desc" + hfirst + "\',this," + nodecount + ");\" style=\"cursor:pointer\" nowrap>" + fent.FieldName + "</td>";
                    descpane += "<tbody id=\"desc" + hfirst + "\" style=\"display:none\"><tr><td>" + fent.FieldValue + "</td></tr></tbody>";
		        }                     
		        else
		        {
                    desctab += "<td id=\"DescHead" + hfirst + "\" onclick=\"Opendesc(\'desc" + hfirst + "\',this," + nodecount + ");\" style=\"cursor:pointer\" class=\"onclicktd\" nowrap>" + fent.FieldName + "</td>";
                    descpane += "<tbody id=\"desc" + hfirst + "\" ><tr><td>" + fent.FieldValue + "</td></tr></tbody>";
		        }
		        hfirst++;
            }

            if (lytitle.ToLower() != "null")
            {
                desctab += "<td nowrap id=\"DescHead" + hfirst + "\" onclick=\"Opendesc(\'desc" + hfirst + "\',this," + nodecount + ");\" style=\"cursor:pointer\">" + lytitle + "</td>";

                // The message pane holds the form from GetLyFrm with #lytitle# replaced by the
                // product name. It starts hidden even when there are no fields and it takes index
                // 0.
                descpane += "<tbody id=\"desc" + hfirst + "\" style=\"display:none\"><tr><td>" + GetLyFrm(FrmId).Replace("#lytitle#",ProName) + "</td></tr></tbody>";
            }

            // The tabs sit in one header row; the panes follow as tbody sections of a second
            // table.
            extdesc = "<div class=\"DescItemName\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"4\"><tr>" + desctab + "</tr></table></div>";
            extdesc += "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"4\">" + descpane + "</table>";

            return extdesc;
        }
        #endregion


        #region 时间格式化
        /// <summary>
        /// Maps a time format code to a composite format for string.Format. Code 1 gives
        /// yyyy-MM-dd, 2 the long date pattern, 3 general short date and time, 4 MM-dd and 5 the
        /// month-day pattern. Code 0 and any other code give an empty string. Codes 2, 3 and 5
        /// follow the current culture.
        /// </summary>
        internal static string Set_utimeFormat(int Code)
        {
            string fString = string.Empty;
            switch (Code)
            {
                case 0:
                    fString = string.Empty;
                    break;
                case 1:
                    fString = "{0:yyyy-MM-dd}";
                    break;
                case 2:
                    fString = "{0:D}";
                    break;
                case 3:
                    fString = "{0:g}";
                    break;
                case 4:
                    fString = "{0:MM-dd}";
                    break;
                case 5:
                    fString = "{0:M}";
                    break;
            }
            return fString;
        }
        #endregion
    }
}
