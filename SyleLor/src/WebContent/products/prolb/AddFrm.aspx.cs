/*
 * Adds a product category under a chosen site, navigation menu and parent category. The dropdowns
 * cascade. The first request fills sites, then the menus of the selected site, then the parent
 * categories of that site and menu, then product types, and finally the validation rules and a
 * starting sort number. This order matters because each step reads the value the step before left
 * selected. Changing a dropdown refreshes the lists below it and recomputes the suggested sort
 * number. Saving normalizes the alias and rejects it if another category in the same site and menu
 * already has it. It then inserts the row and makes the left frame reload its tree.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using IxriZa.Collection;
using IxriZa.Collection.Product;
using IxriZa.Common.HtmlControl;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using IxriZa.Entities;
using IxriZa.Entities.Product;

namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public partial class AddFrm : IxriZa.WebPage.FrmControl 
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Wired on every request so postback events from the dropdowns and the button reach
            // their handlers.
            this.drp_SiteList.SelectedIndexChanged += new EventHandler(this.drp_SiteList_SelectedIndexChanged);
            this.drp_MenuList.SelectedIndexChanged += new EventHandler(this.drp_MenuList_SelectedIndexChanged);
            this.drp_ProLBList.SelectedIndexChanged += new EventHandler(this.drp_ProLBList_SelectedIndexChanged);
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
            if(!this.IsPostBack)
            {
                this.ShowSiteDrp();
                this.ShowMenuDrp(drp_SiteList.SelectedValue);
                this.ShowProductLBdrp(drp_SiteList.SelectedValue,drp_MenuList.SelectedValue);
                this.ShowTypeDrp();
                this.Set_Control();
            }
        }

        /// <summary>
        /// The alias is lower-cased, and spaces and the characters \ / : ? " &lt; &gt; | * become
        /// underscores, so "Big Cups/Mugs" turns into "big_cups_mugs". That normalized form is both
        /// checked and stored.
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            //验证产品别名
            string alias = this.txt_Alias.Text.Trim().ToLower().Replace(" ","_").Replace(@"\","_").Replace(@"/","_").Replace(@":","_").Replace(@"?","_").Replace("\"","_").Replace(@"<","_").Replace(@">","_").Replace(@"|","_").Replace(@"*","_");
            Access acc = new Access();
            // Counts categories with this alias in the same site and menu. Single quotes are
            // doubled so the alias fits inside the SQL string literal, and the two IDs pass
            // through Convert.ToInt32 first.
            var aliasCount = Convert.ToInt32(acc.getFieldValue(string.Format("select count(*) as id from ProductLB where SiteID={0} and MenuID={1} and Alias='{2}'", Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), alias.Replace("'", "''"))));
            // Disposed right after its one query; nothing else uses acc.
            acc.Dispose();
            // Any match throws, so a duplicate alias ends the postback before anything is
            // inserted.
            if(aliasCount>0){
                throw new System.Exception("对不起！产品类别别名与其它类别别名重复，请新输入！");
            }

            string IsTj = this.chx_IsTj.Checked == true ? "1" : "0";
            // Positional with the column names given to ProLB.Insert, so the i-th value goes to
            // the i-th column. ParentID comes from the parent dropdown, where 0 is the root entry,
            // and IsTJ is "1" or "0" from the checkbox.
            string[] infoArr = new string[] { this.drp_ProLBList.SelectedValue, this.txt_LbName.Text.Trim(),
                this.txt_LbIMG.Text.Trim(), this.drp_TypeList.SelectedValue ,this.drp_SiteList.SelectedValue ,
                this.drp_MenuList.SelectedValue,this.txt_SortNo.Text.Trim(),IsTj,
            alias,this.txt_MateKey.Text.Trim(),this.txt_MateDesc.Text.Trim(), this.drp_TempList.SelectedValue};
            ProLB.Insert(infoArr, new string[] {"ParentID", "LbName", "LbIMG", "TypeID","SiteID","MenuID","SortNo","IsTJ"
		    ,"Alias"
			,"MataKey"
			,"MateDesc"
			,"TempID"

            });
            // Rebuilds the parent list so the new category can be picked as a parent without
            // reloading the page.
            this.ShowProductLBdrp(drp_SiteList.SelectedValue,drp_MenuList.SelectedValue);
            // The script that runs after the message points the left frame at tree.aspx for the
            // current site and menu.
            ShowMsgModal("操作成功！", "parent.leftFrame.location.href='tree.aspx?SiteID=" + drp_SiteList.SelectedValue + "&MenuID=" + drp_MenuList.SelectedValue + "';");
        }

        private void drp_ProLBList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a parent copies its TypeID into the type dropdown. It also suggests a sort
            // number one past the count ProLB.Get_ProLBList returns for that parent: 4 results
            // give 5.
            this.drp_TypeList.SelectedValue = ProLB.Get_ProLbInfo(Convert.ToInt32(this.drp_ProLBList.SelectedValue), new string[] { "TypeID" }).TypeID.ToString();
            this.txt_SortNo.Text = (ProLB.Get_ProLBList( Convert.ToInt32(this.drp_ProLBList.SelectedValue), new string[] { "LbID" }).Count + 1).ToString();        
        
        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The parent list depends on site and menu, so it is rebuilt before the sort number is
            // computed from the refreshed selection.
            this.ShowProductLBdrp(drp_SiteList.SelectedValue,drp_MenuList.SelectedValue);
            this.txt_SortNo.Text = (ProLB.Get_ProLBList(Convert.ToInt32(this.drp_SiteList.SelectedValue), Convert.ToInt32(this.drp_MenuList.SelectedValue), Convert.ToInt32(this.drp_ProLBList.SelectedValue), new string[] { "LbID" }).Count + 1).ToString();        
        
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Menus are rebuilt first because the sort-number query below reads
            // drp_MenuList.SelectedValue. Templates are per site, so they are refilled too.
            this.ShowMenuDrp(this.drp_SiteList.SelectedValue);
            this.ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
            this.txt_SortNo.Text = (ProLB.Get_ProLBList( Convert.ToInt32(this.drp_SiteList.SelectedValue),  Convert.ToInt32(this.drp_MenuList.SelectedValue),Convert.ToInt32(this.drp_ProLBList.SelectedValue), new string[] { "LbID" }).Count + 1).ToString();
        }

        /// <summary>
        /// 显示站点下拉菜单
        /// </summary>
        private void ShowSiteDrp()
        {
            ListItem li;
            // Requests sites with 1 as the first argument and only the SiteID and SiteName fields.
            WebSite_Collection info = IxriZa.DAL.WebSite.Get_WebSiteList(1, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < info.Count; i++)
            {
                li = new ListItem();
                li.Value = info[i].SiteID.ToString();
                li.Text = info[i].SiteName;
                this.drp_SiteList.Items.Add(li);
            }
            this.drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // Templates are loaded for whichever site is selected once the list is built.
            this.ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
        }

        /// <summary>
        /// 显示菜单下拉菜单
        /// </summary>
        private void ShowMenuDrp(string SiteId)
        {
            // Cleared first because this runs again on each site change; without it, menus would
            // pile up.
            this.drp_MenuList.Items.Clear();
            ListItem li;
            WebMenuCollection info = IxriZa.DAL.WebMenu.Get_MenuList(Convert.ToInt32(SiteId), 1, 1, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < info.Count; i++)
            {
                li = new ListItem();
                li.Value = info[i].MenuID.ToString();
                li.Text = info[i].MenuName;
                this.drp_MenuList.Items.Add(li);
            }
            this.drp_MenuList.Items.Insert(0, new ListItem("请选择导航栏", "0"));
        }

        /// <summary>
        /// 显示产品类别下拉列表
        /// </summary>
        private void ShowTypeDrp()
        {
            this.drp_TypeList.Items.Clear();
            ProductTypeCollection info = ProductType.GetProductTypeList();
            for (int i = 0; i < info.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = ((ProductType_Ent)info[i]).TypeID.ToString();
                li.Text = ((ProductType_Ent)info[i]).TypeName;
                this.drp_TypeList.Items.Add(li);
            }
            // Value 0 stands for a category with no bound product type.
            this.drp_TypeList.Items.Insert(0, new ListItem("不邦定产品类型", "0"));
        
        }

        private void ShowProductLBdrp(string SiteId,string MenuID)
        {
            // Cleared because this runs again on each site or menu change.
            drp_ProLBList.Items.Clear();
            ProLB_HtmlControls drp = new ProLB_HtmlControls(SiteId,MenuID);
            // Fills the list through ProLB_HtmlControls for this site and menu, starting from
            // parent 0. The root entry with value 0 is then put first, so a new category can sit
            // at the top level.
            drp.Showdrp_LBID(0, ref this.drp_ProLBList);
            this.drp_ProLBList.Items.Insert(0, new ListItem("根类", "0"));
        }

        /// <summary>
        /// 设置表单验证
        /// </summary>
        private void Set_Control()
        {
           

            // Each rule string pairs by position with the control in the second array, so the six
            // strings must stay in the same order as the six controls.
            this.Set_Control(new string[] {"所属站点~!"
			    ,"所属栏目~!"
			    ,"类别名称~!"
                ,"类别别名~noChinese~!"

			    ,"MateKey关键字~!"
			    ,"排序~int!", }, new object[] { this.drp_SiteList
			    ,this.drp_MenuList
			    ,this.txt_LbName
                ,this.txt_Alias

			    ,this.txt_MateKey
			    ,this.txt_SortNo});

            // Calls a client-side IsDigit function on each key press in the sort field.
            this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            // The first suggested sort number is one past the count returned for the parent
            // selected at this point.
            this.txt_SortNo.Text = (ProLB.Get_ProLBList( Convert.ToInt32(this.drp_ProLBList.SelectedValue), new string[] { "LbID" }).Count + 1).ToString();
        
        }

        /// <summary>
        /// 显示下拉菜单模板
        /// </summary>
        private void ShowDrpTempList(int SiteId)
        {
            this.drp_TempList.Items.Clear();
            // Only templates of the ProList type for this site are offered.
            TempCollection temps = IxriZa.DAL.Templates.GetTemplatesItems(IxriZa.DAL.Templates.TempType.ProList, SiteId);
            foreach (Template_Ent item in temps)
            {
                ListItem li = new ListItem();
                li.Value = item.TempID.ToString();
                li.Text = item.TempName;
                // A template with DefaultAct 1 starts selected; the placeholder inserted
                // afterwards does not change that selection.
                if (item.DefaultAct == 1) li.Selected = true;
                this.drp_TempList.Items.Add(li);
            }

            this.drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        
        }
    }
}
