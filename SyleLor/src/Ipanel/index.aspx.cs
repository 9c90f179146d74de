/*
 * Reads the MenuId query-string parameter on every load into a protected field, which the page
 * markup can read. A request without the parameter leaves the field null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.Collection;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using System.Data.SqlClient;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.Ipanel
{
    public partial class index :ValiPage
    {
        protected string MenuID; 
    
        protected void Page_Load(object sender, EventArgs e)
        {
            this.MenuID = this.Request.QueryString.Get("MenuId");

        }
    }
}
