/*
 * Admin page for the second-level fields of one product type, chosen by TypeID from the query
 * string. It works like the first-level list but has no input type. Adding appends a field with
 * the next sort number, each row's command argument chooses update or delete, and every change
 * rebinds the whole list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL.Product;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.Entities.Product;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    ///<summary>
    /// 2级属性
    ///</summary>
    public partial class Field2List : ValidationPage
    {
        string TypeID = string.Empty;
        protected string CurrentUrl = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            CurrentUrl = Request.Url.PathAndQuery;
            TypeID = Request.QueryString.Get("TypeID");
            // Handlers are attached on every request, while the list binds only on first load.
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.Button1.Click += new EventHandler(Button1_Click);

            if (!IsPostBack)
            {
                
                repMain_Bind();
            }
        }


        private void Button1_Click(object sender, EventArgs e)
        {
            // SortNo is the current count plus one, so with 2 fields the new one gets 3.
            int SortNo = ProductType.GetField2List(TypeID).Count + 1;
            string[] Fields = { TypeID, this.txt_FieldName.Text.Trim(), SortNo.ToString() };
            string[] fFields = { "TypeID", "FieldName", "SortNo" };
            ProductType.Field2_Insert(Fields, fFields);

            repMain_Bind();
        }

        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            string Name = e.CommandName;
            // A value of 0 updates FieldName and SortNo from the row's suffixed form inputs, and 1
            // deletes by the key in CommandName. Any other value only rebinds.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    string FieldName = Request.Form["FieldName_" + Name];
                    string SortNo = Request.Form["SortNo_" + Name];
                    string[] Fields = { FieldName, SortNo };
                    string[] fFields = { "FieldName", "SortNo" };
                    ProductType.Field2_Update(Fields, Convert.ToInt32(Name), fFields);
                    break;
                case 1:
                    ProductType.Field2_Delete(Name);
                    break;
            }
            repMain_Bind();
        }

        private void repMain_Bind()
        {
            RepMain.DataSource = ProductType.GetField2List(TypeID);
            RepMain.DataBind();
        }
    }

   

   
}
