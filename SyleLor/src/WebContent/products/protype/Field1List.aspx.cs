/*
 * Admin page for the first-level fields of one product type, chosen by the TypeID query value.
 * Adding appends a field with the chosen input type. Each repeater row posts its own inputs along
 * with a command whose argument picks update or delete. Every change rebinds the full list, and
 * row binding writes attribute text that depends on the input type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.WebPage;
using IxriZa.Entities.Product;
using IxriZa.DAL.Product;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class Field1List : ValidationPage
    {
        /// <summary>
        /// Path and query of this request, readable from the page markup.
        /// </summary>
        protected string CurrentUrl = string.Empty;//当前页源

        private string TypeID = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            CurrentUrl = Request.Url.PathAndQuery;
            TypeID = Request.QueryString.Get("TypeID");
            this.Button1.Click+=new EventHandler(Button1_Click);
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            if (!IsPostBack)
            {
                repMain_Bind();
            }
        }
     
        /// <summary>
        /// 绑定行时设置可编辑状态..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepMain_ItemDataBound(object sender,RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Only item rows carry a Field1_Ent. Header and footer rows have no data item, so
                // the cast stays inside this check.
                int InputType = ((Field1_Ent)e.Item.DataItem).InputType;
                // InputType 0 leaves Literal1 empty and writes disabled into Literal2. Any other
                // value swaps them, and Literal1 gets readonly and a grey background.
                if (InputType == 0)
                {
                    ((Literal)e.Item.FindControl("Literal1")).Text = "";
                    ((Literal)e.Item.FindControl("Literal2")).Text = "disabled=\"disabled\"";
                }
                else
                {
                    ((Literal)e.Item.FindControl("Literal1")).Text = "readonly=\"readonly\" style=\"background-color:#EFEFEF\"";
                    ((Literal)e.Item.FindControl("Literal2")).Text = "";
                }
            }

        }
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            
            // CommandArgument selects the action, 0 to update and 1 to delete, while CommandName
            // carries the row's key. Any other number changes nothing but still rebinds.
            int Flag = Convert.ToInt32(e.CommandArgument.ToString());
            string keys = e.CommandName;
            switch (Flag)
            {
                case 0:
                    // Row inputs are read straight from the form by key suffix, for example
                    // FieldName_12 for key 12.
                    string SortNo = Request.Form["SortNo_" + keys];
                    string FieldName = Request.Form["FieldName_" + keys];
                    string FieldValue = Request.Form["FieldValue_" + keys];
                    string[] PramsValue = { FieldName, FieldValue, SortNo };
                    string[] PramsKey = { "FieldName", "FieldValue", "SortNo" };
                    ProductType.Field1_Update(PramsValue,Convert.ToInt32(keys),PramsKey);
                    break;
                case 1:
                    ProductType.Field1_Delete(keys);
                    break;
            }
            repMain_Bind();
        }


        private void Button1_Click(object sender, EventArgs e)
        {
            // The new field is numbered after the existing ones: with 3 fields, SortNo is 4.
            int SortNo = ProductType.GetField1List(TypeID).Count + 1;
            string[] PramsValue = { TypeID, txt_FieldName.Text.Trim(), drp_InputType.SelectedValue, SortNo.ToString() }; 
            string[] PramsKey = { "TypeID", "FieldName", "InputType", "SortNo" };  
            ProductType.Field1_Insert(PramsValue, PramsKey);
            repMain_Bind();
        }


        private void repMain_Bind()
        {
            this.RepMain.DataSource = ProductType.GetField1List(TypeID);
            this.RepMain.DataBind();
        }

    }
}
