/*
 * Lists the tag-template categories and lets the user add, rename or delete them. A repeater row
 * command carries the operation in CommandArgument and the category id in CommandName. Each change
 * is written through TagTEMP and followed by a rebind from TagTempLBItems.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    using IxriZa.DAL.Tag;
    using IxriZa.WebPage;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class TagTempLB : ValidationPage
    {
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
        /// Code 0 renames: it reads the posted "TagLBNAME_" plus the id, so id 8 reads
        /// "TagLBNAME_8", and stores it in the TagLBNAME column. Code 1 deletes. Other codes only
        /// rebind.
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
                        TagTEMP.TagLB_Update(tagLBID, txts, new string[] { "TagLBNAME" });
                        break;
                    }
                case 1:
                    TagTEMP.TagLB_Delete(tagLBID);
                    break;
            }
            this.RepMain_Bind();
        }

        /// <summary>
        /// The trimmed text box value becomes TagLBNAME of the new category; the rebind then shows
        /// it.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            string[] txts = new string[] { txt_TagLBNAME.Text.Trim() };
            TagTEMP.TagLB_insert(txts, new string[] { "TagLBNAME" });
            this.RepMain_Bind();
        }

        private void RepMain_Bind()
        {
            RepMain.DataSource = TagTEMP.TagTempLBItems();
            RepMain.DataBind();
        }
    }
}
