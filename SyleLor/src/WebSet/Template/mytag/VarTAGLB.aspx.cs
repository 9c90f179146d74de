/*
 * Lists the variable-tag categories and lets the user add, rename or delete them. A repeater row
 * command carries the operation in CommandArgument and the category id in CommandName. Each change
 * is written through TagTEMP and followed by a rebind from GetVarLBTAGCollection.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    using IxriZa.DAL.Tag;
    using IxriZa.WebPage;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class VarTAGLB : ValidationPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected Label Label1;
        protected TextBox txt_TagLBNAME;
        protected Button Button3;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Button3.Click += new EventHandler(this.Button3_Click);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(this.RepMain_ItemCommand);
            if (!base.IsPostBack)
            {
                this.RepMain_Bind();
            }
        }

        /// <summary>
        /// Code 0 renames: it reads the row's posted input, for example "TagLBNAME_5" for id 5, and
        /// writes it to the VarNAME column. Code 1 deletes. Any other code only rebinds.
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int operate = Convert.ToInt32(e.CommandArgument.ToString());
            int tagLBID = Convert.ToInt32(e.CommandName);
            switch (operate)
            {
                case 0:
                    {
                        string[] txts = new string[] { base.Request.Form.Get("TagLBNAME_" + tagLBID.ToString()) };
                        TagTEMP.VarLBTAG_Update(tagLBID, txts, new string[] { "VarNAME" });
                        break;
                    }
                case 1:
                    TagTEMP.VarLBTAG_Delete(tagLBID);
                    break;
            }
            this.RepMain_Bind();
        }

        /// <summary>
        /// The typed name is trimmed and inserted into VarNAME with no emptiness check here, then
        /// the list is rebound so the new row shows.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            string[] txts = new string[] { this.txt_TagLBNAME.Text.Trim() };
            TagTEMP.VarLBTAG_Insert(txts, new string[] { "VarNAME" });
            this.RepMain_Bind();
        }

        private void RepMain_Bind()
        {
            RepMain.DataSource = TagTEMP.GetVarLBTAGCollection();
            RepMain.DataBind();
        }
    }
}
