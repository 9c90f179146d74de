/*
 * Builds the top menu bar for the signed-in user as a one-row HTML table and puts it into the
 * LitMenu literal. Each master menu entry from SysMenu.Get_SysMasterMenu becomes a cell whose
 * click calls the client OpenMenu function with the menu id and a URL under
 * SysRootUrl/SyleLor_Manager. A fixed About cell, which opens about.aspx in a 500 by 300 dialog,
 * ends the row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using IxriZa.Collection;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager
{
    public partial class MenuBar : IxriZa.WebPage.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.ShowMenu();

        }

        private void ShowMenu()
        {
            string html = "<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">\r\n";
            html += "<tr>\r\n";
            string mHtml = "";
            SysMenuCollection info = IxriZa.DAL.SysMenu.Get_SysMasterMenu(User.Identity.Name);

            foreach (IxriZa.Entities.SysMenuEntity item in info)
            {
                // A non-blank image name such as "home" becomes an img tag for
                // images/menu/home.gif. A blank name stays empty, so that cell shows only the menu
                // name.
                string imgUrl = item.MENU_IMAGE.Trim();
                if (!string.IsNullOrEmpty(imgUrl) && imgUrl != "")
                {
                    imgUrl = "<img src=\"images/menu/" + imgUrl + ".gif\"  align=\"absbottom\" /> ";
                }
                mHtml += "<td class=\"menutd2\" onMouseOver=\"this.className='menutd1';\" onMouseOut=\"this.className='menutd2';\"" +
                        " OnClick=\"OpenMenu('" + item.MENU_ID.Trim() + "','" + this.SysRootUrl + "/SyleLor_Manager/" + item.MENU_CODE.Trim() + "');\">" +
                         imgUrl + item.MENU_NAME.Trim() + "</td>\r\n";
            }
            mHtml += "<td class=\"menutd2\" onMouseOver=\"this.className='menutd1';\" onMouseOut=\"this.className='menutd2';\" " +
            "OnClick=\"OpenDialog('about.aspx',500,300);\"><img src=\"images/menu/help.gif\" align=\"absbottom\" /> 关 于</td>\r\n";

            html = html + mHtml + "\r\n</tr>\r\n</table>";
            LitMenu.Text = html;
        }
    }
}
