/*
 * Holds two pages. index titles its header from ComName and WebTitle, and About fills five
 * literals with the application details read from AssemApplication.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.Common;


namespace SyleLor.SyleLor_Manager
{
    public class index : ValiPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // For example, ComName "X" and WebTitle "Y" give the title "X--Y".
            this.Header.Title = ComName + "--" + WebTitle;
        }
       
    }
    
    public class About : BasePage
    {
        protected HtmlForm form1;
        protected Literal lit_SoftName;
        protected Literal lit_SoftVer;
        protected Literal lit_CopyRight;
        protected Literal lit_Company;
        protected Literal lit_description;
        protected void Page_Load(object sender, EventArgs e)
        {
            AssemApplication.ApplicationInfo();
            // Each literal gets a fixed Chinese label in front of its value, except the
            // description, which is shown on its own.
            this.lit_SoftName.Text = "软件名称：" + AssemApplication.ProName;
            this.lit_SoftVer.Text = "软件版本：" + AssemApplication.Version;
            this.lit_CopyRight.Text = "版权所有：" + AssemApplication.Copyright;
            this.lit_Company.Text = "软件开发：" + AssemApplication.CompanyName;
            this.lit_description.Text = AssemApplication.Description;
        }


    }
}
