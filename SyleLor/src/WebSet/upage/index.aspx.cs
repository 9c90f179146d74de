/*
 * A page built on BasePage whose Page_Load is empty, so its output comes from the markup and
 * whatever BasePage supplies.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SolvoVel;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    /// <summary>
    /// 自定义网页管理..
    /// </summary>
    public partial class index : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
