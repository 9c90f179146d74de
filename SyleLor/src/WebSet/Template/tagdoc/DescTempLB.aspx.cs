/*
 * Maintains a list of LBNAME records through TagTEMP. The button inserts a new name, and repeater
 * commands either save an edited name or delete a row. Page_Load wires the handlers on every
 * request but binds only on first load, and each handler rebinds RepMain so the list shows the
 * change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.DAL.Tag;
using IxriZa.Entities;
using IxriZa.WebPage;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagdoc
{
    public partial class DescTempLB : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Button3.Click += new EventHandler(Button3_Click);
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            if (!IsPostBack)
            {
                this.RepMain_Bind();
            }
        }
        /// <summary>
        /// 模板命令
        /// </summary>  
        private void RepMain_ItemCommand(Object source, RepeaterCommandEventArgs e)
        {
            // CommandArgument picks the action (0 saves, 1 deletes) and CommandName holds the
            // record id; a non-integer in either makes Convert.ToInt32 throw.
            int commandtypeid = Convert.ToInt32(e.CommandArgument.ToString());
            int editid = Convert.ToInt32(e.CommandName);
            switch (commandtypeid)
            {
                case 0: //保存编辑信息(新编辑模式)
                    // The new name is read from the posted field TagLBNAME_ plus the id, e.g.
                    // TagLBNAME_7 for record 7, so the markup must render inputs named that way.
                    string[] fieldpara ={Request.Form.Get("TagLBNAME_" + editid)};
                    TagTEMP.TagDescLB_Update(editid, fieldpara, new string[1] { "LBNAME" });
                    break;
                case 1://删除标签组    
                         TagTEMP.TagDescLB_delete(editid);     
                    break;
            }
            this.RepMain_Bind();
        }
        private void Button3_Click(object sender, EventArgs e)
        {
            string[] insertpara ={txt_TagLBNAME.Text.Trim()};
            TagTEMP.TagDescLB_Insert(insertpara, new string[1] { "LBNAME" });
            this.RepMain_Bind();            
        }
        private void RepMain_Bind()
        {
            this.RepMain.DataSource = TagTEMP.Get_TagDescLBItems();
            this.RepMain.DataBind();
        }    
    }
}
