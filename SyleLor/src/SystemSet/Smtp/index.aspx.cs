/*
 * Shows and saves the mail-server settings. The first load fills the address, server and password
 * boxes from the stored record. The OK button writes their trimmed text back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SolvoVel;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.SystemSet.Smtp
{
    public partial class index : FrmControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                // Filled only on first load, so a postback submits the edited text.
                GetEmlServer();
            }
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            // The array is positional: address, server, password, the same order GetEmlServer
            // fills the boxes in.
            string[] Attr = { txt_Email.Text.Trim(), txt_EmlServer.Text.Trim(), txt_Pwd.Text.Trim() };    
            IxriZa.DAL.EmlServer.Eml_update(Attr);
            ShowMsgModal("更新成功！");

        }

        void GetEmlServer()
        {
            IxriZa.Entities.EmlServer Myent = IxriZa.DAL.EmlServer.Get_EmlServer();

            txt_Email.Text = Myent.Email;
            txt_EmlServer.Text = Myent.Smtp;
            txt_Pwd.Text = Myent.Pwd;
        }
    }
}
