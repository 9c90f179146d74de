/*
 * Edits the value of one ProductField2 row, chosen by the FieldId query value. The first load
 * fills Literal1 with the row's FieldName and elm1 with its FieldValue. Clicking Button1 writes
 * the trimmed text back through ProductType.Field2_Update, then shows a modal message whose script
 * closes the window.
 */
using System;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public class description : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.HtmlControls.HtmlTextArea elm1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        private string FieldId = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request because Button1_Click, which runs on a postback, needs it as
            // well.
            this.FieldId = Request.QueryString.Get("FieldId");
            this.Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                Get_descript();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            string[] vals = { elm1.Value.Trim() };
            // Here Convert.ToInt32 throws on a non-numeric FieldId, whereas Get_descript falls
            // back to 0.
            IxriZa.DAL.Product.ProductType.Field2_Update(vals, Convert.ToInt32(this.FieldId), new string[] { "FieldValue" });
            ShowMsgModal("更新成功！", "$(pageInit);window.close();");
        }

        private void Get_descript()
        {
            int fieldId;
            // TryParse leaves 0 when the value is missing or not a number, so both queries then
            // look up FieldId=0; only an integer is ever formatted into the SQL text.
            int.TryParse(this.FieldId, out fieldId);
            Access dal = new Access();
            this.Literal1.Text = dal.getFieldValue(string.Format("select FieldName from ProductField2 where FieldId={0}", fieldId));
            this.elm1.Value = dal.getFieldValue(string.Format("select FieldValue from ProductField2 where FieldId={0}", fieldId));
            dal.Dispose();
        }
    }
}
