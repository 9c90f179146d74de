/*
 * Lists product types one page at a time and lets an operator add a type by name, rename or delete
 * a row, and see each type's Field1 and Field2 field names. Row buttons carry the type ID in
 * CommandName and the action in CommandArgument, 0 to update and 1 to delete. The new name is read
 * from the posted TypeName_ input for that ID. Each change reloads the whole type list and binds
 * the current pager page.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.DAL;
using IxriZa.Collection.Product;
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public class index : ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox txt_TypeName;
        protected Button Button1;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected Literal PageInfo;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected UpdateProgress UpdateProgress1;


        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every request so repeater commands and clicks raised by postbacks reach
            // their handlers.
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            this.Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                repMain_bind();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Only TypeName is supplied; the value and column arrays pair by position.
            string[] data = new string[] { this.txt_TypeName.Text.Trim() };
            string[] field = new string[] { "TypeName"};
            ProductType.ProductTypeInsert(data,field);
            repMain_bind();
        }


        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
           

            if (e.Item.ItemType == ListItemType.Item ||
                        e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Each literal collects names with a comma after every one, so fields Color and
                // Size show as "Color,Size,".
                ProductField1Collection ListField1 = ((ProductType_Ent)e.Item.DataItem).Field1List;
                foreach (Field1_Ent ent in ListField1)
                {
                    Literal lField1Name = (Literal)e.Item.FindControl("Literal1");
                    lField1Name.Text += ent.FieldName + ",";
                }


                ProductField2Collection ListField2 = ((ProductType_Ent)e.Item.DataItem).Field2List;
                foreach (Field2_Ent ent in ListField2)
                {
                    Literal lField2Name = (Literal)e.Item.FindControl("Literal2");
                    lField2Name.Text += ent.FieldName + ",";
                }


                int IsSys = ((ProductType_Ent)e.Item.DataItem).IsSys;

                // System types, with IsSys 1, get btn2 disabled; any other value leaves it
                // enabled.
                if (IsSys == 1)
                {
                    Button btn1 = (Button)e.Item.FindControl("btn2");
                    btn1.Enabled = false;
                }
            }
        }
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {


            // CommandName holds the type ID, so for ID 12 the new name comes from the form field
            // TypeName_12.
            string ProTypeID = e.CommandName;
            string TypeName = Request.Form["TypeName_" + ProTypeID];
            // A CommandArgument other than 0 or 1 changes nothing, but the list is still rebound.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    string[] data = new string[] { TypeName 
                    };
                    string[] field = new string[] { "TypeName"
                    };
                    ProductType.ProductTypeUpdate(data, Convert.ToInt32(ProTypeID), field);
                    break;
                case 1:
                     ProductType.ProductTypeDelete(ProTypeID);
                    break;
               
            }
            repMain_bind();

        }
        /// <summary>
        /// 制作产品类型列表
        /// </summary>
        private void repMain_bind()
        {

            ProductTypeCollection OrderClass = ProductType.GetProductTypeList();
            this.AspNetPager1.RecordCount = OrderClass.Count;

            System.Collections.ArrayList arr = null;
            if (this.AspNetPager1.RecordCount == 0)
                this.AspNetPager1.CurrentPageIndex = 0;
            // Slices a 1-based pager page: with 25 types and PageSize 10, page 2 takes
            // GetRange(10, 10) and page 3 takes GetRange(20, 5).
            if ((this.AspNetPager1.CurrentPageIndex * this.AspNetPager1.PageSize) < this.AspNetPager1.RecordCount)
            {

                arr = OrderClass.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                int num = this.AspNetPager1.RecordCount - ((this.AspNetPager1.CurrentPageIndex - 1) * this.AspNetPager1.PageSize);

                arr = OrderClass.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), num);
            }
            RepMain.DataSource = arr;
            RepMain.DataBind();
        }

        public void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // Stores the new index before rebinding so the slice follows the pager.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            repMain_bind();
        }
    }
}
