/*
 * Edits the stored value of one product-type parameter field, chosen by the FieldId query-string
 * value. First load shows the field's name and current value from ProductField1. The button saves
 * the text box back with HTML removed, then shows a message whose script closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.DAL.Product;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class SelectInput : ValidationPage
    {
        /// <summary>
        /// Read in every Page_Load so Button1_Click can use it on postback.
        /// </summary>
        private string FieldId = string.Empty;
        protected new void Page_Load(object sender, EventArgs e)
        {
            FieldId = Request.QueryString.Get("FieldId");
            Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                Get_DefaultValue();
            }
        }

        #region 确定设置默认值Button1_Click

        void Button1_Click(object sender, EventArgs e)
        {
            string[] para = new string[] { Funcs.NoHTML(txt_FieldValue.Text.Trim()) };
            // Convert.ToInt32 throws if FieldId is missing or not numeric.
            ProductType.Field1_Update(para, Convert.ToInt32(FieldId), "FieldValue");
            ShowMsgModal("设置成功！", "CloseWindow();");
        }

        #endregion

        #region 取系列默认值Get_DefaultValue

        private void Get_DefaultValue()
        {
            int fieldIdValue;
            // A failed parse leaves 0, so the queries then look up FieldId 0.
            int.TryParse(FieldId, out fieldIdValue);
            Access Dal = new IxriZa.DAL.Access();
            Literal1.Text = Dal.getFieldValue(string.Format("select FieldName from ProductField1 where FieldId={0}", fieldIdValue));
            txt_FieldValue.Text = Dal.getFieldValue(string.Format("select FieldValue from ProductField1 where FieldId={0}", fieldIdValue));
            Dal.Dispose();
        }
        #endregion
    }
}
