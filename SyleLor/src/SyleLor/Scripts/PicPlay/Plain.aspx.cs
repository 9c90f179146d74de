/*
 * Emits JavaScript that a script tag runs to write a div of linked images for one picture-play
 * group. The group record supplies the width and height for every image, and its picture list
 * supplies each link, image path and alt text. Every HTML chunk goes out through Write as a
 * separate document.write call.
 */
using System;
using System.Web;
using IxriZa.Entities.Ad;

namespace SyleLor.Scripts.PicPlay
{
    /// <summary>
    /// 图片播放样式: 依次显示播放组的图片及其链接。
    /// 页面以 &lt;script src="/Scripts/PicPlay/Plain.aspx?Adid=1"&gt;&lt;/script&gt; 调用, 输出 document.write 脚本。
    /// </summary>
    public partial class Plain : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int Adid = Convert.ToInt32(Request.QueryString.Get("Adid"));
            PicPlay_Ent ad = IxriZa.DAL.Ad.PicPlay.Get_PicPlayInfo(Adid);
            Response.ContentType = "text/javascript";
            Write("<div class=\"picplay\">");
            foreach (PicEnt pic in IxriZa.DAL.Ad.PicPlay.Get_PicPlay_PicList(Adid))
            {
                Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(pic.LinkUrl) + "\" target=\"_blank\"><img src=\"" + HttpUtility.HtmlAttributeEncode(pic.PicPath)
                    + "\" width=\"" + ad.PicW + "\" height=\"" + ad.PicH + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(pic.AdTitle) + "\" border=\"0\" /></a>");
            }
            Write("</div>");
        }

        private void Write(string html)
        {
            // JavaScriptStringEncode escapes quotes, backslashes and line breaks, so each HTML
            // chunk stays one single-quoted string literal.
            Response.Write("document.write('" + HttpUtility.JavaScriptStringEncode(html) + "');\r\n");
        }
    }
}
