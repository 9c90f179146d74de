/*
 * Serves an admin form for adding a product, driven by cascading site, menu and category
 * drop-downs. Choosing a site refills the menu, category and content-template lists. Choosing a
 * menu refills the categories. Choosing a category writes raw HTML inputs for that category's
 * parameter fields and description tabs into literals, and registers editor and validation
 * scripts. On submit, OkBtn_Click reads those generated inputs back from Request.Form by their
 * numbered names and count fields, so the names written in drp_ProLBList_SelectedIndexChanged and
 * read in OkBtn_Click must stay in step. Category list items and the picture path and size
 * settings are kept in the cache reached through Read_Cache and Set_Cache.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using IxriZa.Collection;
using IxriZa.Common;
using IxriZa.Common.HtmlControl;
using IxriZa.DAL.Product;
using IxriZa.DAL;
using IxriZa.Entities.Product;
using IxriZa.WebPage;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class AddProFrm : FrmControl
    {
        /// <summary>
        /// Number of description tabs plus one, passed to ClickBtn in the startup script; stays "0"
        /// until a category with description fields is chosen.
        /// </summary>
        protected string btnNum = "0";
        /// <summary>
        /// Id of the tab button one past the last description tab (btn followed by the description
        /// count), which the startup script passes to ClickBtn.
        /// </summary>
        protected string SeoField;
        /// <summary>
        /// Id of the tbody one past the last description body (desc followed by the description
        /// count).
        /// </summary>
        protected string SeoFieldValue;
        /// <summary>
        /// Collects one xheditor setup call per description textarea, then is wrapped into a
        /// pageInit function; emptied again when the menu or site changes.
        /// </summary>
        protected string xheditorjs;

        protected new void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because the wiring is
            // not kept between requests; the lists themselves are filled only on first load.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            drp_ProLBList.SelectedIndexChanged += new EventHandler(drp_ProLBList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                ShowSiteDrp();
                // Placeholder items with value "0" keep the dependent lists non-empty before a
                // site is chosen.
                drp_MenuList.Items.Insert(0, new ListItem("请选所属栏目", "0"));
                drp_ProLBList.Items.Insert(0, new ListItem("选择产品类别", "0"));
                Set_Control();
                // Plain client-side check before postback; drp_ProLBList_SelectedIndexChanged
                // replaces it with check() when the category has description fields.
                OkBtn.OnClientClick = "return checkForm(this.form);";
                // The "generate page now" option is shown and pre-ticked only when WebExecute is 1;
                // otherwise it stays hidden and unticked, so OkBtn_Click skips generation.
                chk_create.Checked = WebExecute == 1;
                chk_create.Visible = WebExecute == 1;
            }
        }

        #region 个人方法

        #region 保存增加产品OkBtn_Click

        /// <summary>
        /// Saves the product, then its category parameters and descriptions, then optionally
        /// generates its page, and ends by redirecting to the category's list (a failed generation
        /// is reported instead).
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            string Filename = string.Empty;
            // A blank file name falls back to the product number; either value then goes through
            // Funcs.Replace_NoDirStr with "_" and is lowercased.
            if (string.IsNullOrEmpty(txt_FileName.Text.Trim()) || txt_FileName.Text.Trim() == "")
                Filename = txt_ProNo.Text.Trim();
            else
                Filename = txt_FileName.Text.Trim();
            Filename = Funcs.Replace_NoDirStr(Filename, "_").ToLower();

            //-------------------------------------缩略图片 
            string picurl = string.Empty;
            // The picture base path is cached after first use; otherwise it is built from
            // SysRootUrl and the productpic_path setting.
            if (Read_Cache("productpic_path") != null)
                picurl = Read_Cache("productpic_path").ToString();
            else
            {
                picurl = SysRootUrl + @"/" + Funcs.GetConfigValue("productpic_path");
                Set_Cache("productpic_path", picurl);
            }
            int spicW = 0;
            int spicH = 0;
            int mpicW = 0;
            int mpicH = 0;
            // Small and medium thumbnail sizes follow the same cache-then-config pattern;
            // Convert.ToInt32 throws if a setting is not an integer.
            if (Read_Cache("Product_spicW") != null)
                spicW = Convert.ToInt32(Read_Cache("Product_spicW"));
            else
            {
                spicW = Convert.ToInt32(Funcs.GetConfigValue("Product_spicW"));
                Set_Cache("Product_spicW", spicW);
            }
            if (Read_Cache("Product_spicH") != null)
                spicH = Convert.ToInt32(Read_Cache("Product_spicH"));
            else
            {
                spicH = Convert.ToInt32(Funcs.GetConfigValue("Product_spicH"));
                Set_Cache("Product_spicH", spicH);
            }
            if (Read_Cache("Product_mpicW") != null)
                mpicW = Convert.ToInt32(Read_Cache("Product_mpicW"));
            else
            {
                mpicW = Convert.ToInt32(Funcs.GetConfigValue("Product_mpicW"));
                Set_Cache("Product_mpicW", mpicW);
            }
            if (Read_Cache("Product_mpicH") != null)
                mpicH = Convert.ToInt32(Read_Cache("Product_mpicH"));
            else
            {
                mpicH = Convert.ToInt32(Funcs.GetConfigValue("Product_mpicH"));
                Set_Cache("Product_mpicH", mpicH);
            }

            FStream fs = new FStream();
            // Two thumbnails of the default picture are made in small/ and medium/ folders named
            // by today's date in yyyy-MM-dd form; their returned paths become Pic1 and Pic2, and
            // the original path becomes Pic3.
            string spicurl = fs.Set_SmallImg(txt_DefaultPic.Text.Trim(), picurl + @"/small/" + DateTime.Now.ToString("yyyy-MM-dd") + "/", spicW, spicH);
            string mpicurl = fs.Set_SmallImg(txt_DefaultPic.Text.Trim(), picurl + @"/medium/" + DateTime.Now.ToString("yyyy-MM-dd") + "/", mpicW, mpicH);

            //-------------------------------------插入产品表
            int IsNewId = chk_IsNew.Checked ? 1 : 0;
            int IsTjId = chk_IsTj.Checked ? 1 : 0;
            int IsHot = chk_IsHot.Checked ? 1 : 0;
            // Values and column names are matched by position, so para1 and Field1 must keep the
            // same order and length of 18. ProDoc is read from the posted form, not from a server
            // control.
            string[] para1 = new string[] { drp_SiteList.SelectedValue, drp_MenuList.SelectedValue, drp_ProLBList.SelectedValue, txt_ProNo.Text.Trim(), txt_ProName.Text.Trim(), 
                                                    spicurl, mpicurl, txt_DefaultPic.Text.Trim(),Request.Form.Get("txt_ProDoc"), txt_uTime.Text.Trim(), IsNewId.ToString(), 
                                                    IsTjId.ToString(), IsHot.ToString(), txt_SortNo.Text.Trim(), txt_MateKey.Text.Trim(), 
                                                    txt_MateDesc.Text.Trim(), Filename,drp_TempList.SelectedValue};
            string[] Field1 = new string[] { "SiteID", "MenuID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "ProDoc", "uTime", "IsNew", "IsTj", "IsHot", "SortNo", "MateKey", "MateDesc", "FileName", "TempID" };
            Product.Product_Insert(para1, Field1);
            Access Dal = new Access();
            // The new product's id is taken as the largest ProID after the insert; every parameter
            // and description row below is tied to it.
            string ProId = Dal.getFieldValue("select max(ProID) as ID from Products");
            Dal.Dispose();
            //循环添加产品模型行业参数
            string FieldNameCount = Request.Form.Get("FieldNameCount");
            if (!string.IsNullOrEmpty(FieldNameCount))
            {
                string FieldName0 = string.Empty;
                string FieldValue0 = string.Empty;
                string InputType0 = string.Empty;
                for (int i = 0; i < Convert.ToInt32(FieldNameCount); i++)
                {
                    FieldName0 = Request.Form.Get("FieldName" + i);
                    FieldValue0 = Request.Form.Get("Field" + i);
                    // Checkbox fields post InputType i as 1, and text fields post none, so 0 is
                    // stored for them; for checkboxes, several ticked values arrive comma-joined
                    // through Request.Form.Get.
                    if (string.IsNullOrEmpty(InputType0 = Request.Form.Get("InputType" + i)))
                        InputType0 = "0";
                    string[] t3para = new string[] { ProId, FieldName0, FieldValue0, InputType0 };
                    string[] t3Field = new string[] { "ProID", "FieldName", "FieldValue", "InputType" };
                    Product.PostField_Insert(t3para, t3Field);
                }
            }
            //循环添加产品模型描述信息参数
            string DescFieldCount = Request.Form.Get("DescFieldCount");
            // Description tabs are read the same way, by index up to the posted DescFieldCount.
            if (!string.IsNullOrEmpty(DescFieldCount))
            {
                string FieldName1 = string.Empty;
                string FieldValue1 = string.Empty;
                for (int i = 0; i < Convert.ToInt32(DescFieldCount); i++)
                {
                    FieldName1 = Request.Form.Get("DescFieldName" + i);
                    FieldValue1 = Request.Form.Get("DescFieldValue" + i);
                    string[] t4para = new string[] { ProId, FieldName1, FieldValue1 };
                    string[] t4Field = new string[] { "ProID", "FieldName", "FieldValue" };
                    Product.DescField_Insert(t4para, t4Field);
                }
            }

            //-------------------------------------执行生成单个产品
            try { if (chk_create.Checked) { string classid = drp_ProLBList.SelectedValue; classid = classid.Substring(0, classid.Length - 1); string tmpclassid = classid; if (classid.IndexOf(",") > -1) { classid = classid.Substring(classid.LastIndexOf(",") + 1); } SolvoVel.SiteWeb.CreateProduct(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(classid), tmpclassid, Convert.ToInt32(ProId)); } }
            catch { throw new Exception("生成失败，请检查产品内容模板！"); }
            // The category value loses its last character here and before page generation; e.g.
            // "3,7," gives ClassId=3,7 here, while generation uses 7 as the category id and "3,7"
            // as the path. If generation throws, the exception is rethrown and this redirect is
            // not reached.
            Response.Redirect("ProductList.aspx?ClassId=" + drp_ProLBList.SelectedValue.Substring(0, drp_ProLBList.SelectedValue.Length - 1));
        }

        #endregion

        #region 产品类别选择ProLB_Selectchanged

        /// <summary>
        /// Rebuilds the category-dependent part of the form: parameter inputs in lit_Field,
        /// description tabs and textareas in the two description literals, and the editor and
        /// check() scripts.
        /// </summary>
        private void drp_ProLBList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string ClassId = drp_ProLBList.SelectedValue;
            // A value containing a comma is treated as a path with a trailing comma, e.g. "3,7,"
            // becomes 7; a value without one, such as the placeholder 0, is used as it is.
            if (drp_ProLBList.SelectedValue.IndexOf(",") > -1)
            {
                ClassId = drp_ProLBList.SelectedValue.Substring(0, drp_ProLBList.SelectedValue.Length - 1);
                if (ClassId.IndexOf(",") > -1) { ClassId = ClassId.Substring(ClassId.LastIndexOf(",") + 1); }
            }

            // The default sort number is one more than the number of products listed for the
            // selected value; with no products yet it is 1.
            txt_SortNo.Text = (Product.GetProductList(drp_ProLBList.SelectedValue, 0, "ProID").Count + 1).ToString();

            ProLB_Ent Norms_ent = ProLB.Get_ProLbInfo(Convert.ToInt32(ClassId), "TypeID");
            if (Norms_ent.Fields1 != null)
            {
                string HiddInput = string.Empty;
                for (int i = 0; i < Norms_ent.Fields1.Count; i++)
                {
                    Field1_Ent Fields1 = (Field1_Ent)Norms_ent.Fields1[i];
                    // Each parameter row carries a hidden FieldName i, which OkBtn_Click reads
                    // back to name the stored value.
                    HiddInput += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    HiddInput += "<td nowrap class=\"Line\"><input type=\"hidden\" name=\"FieldName" + i + "\" value=\"" + Fields1.FieldName + "\" />" + Fields1.FieldName + "：</td>";
                    // InputType 1 renders checkboxes: FieldValue is split on ':' into a '|' option
                    // list and an optional ticked index, e.g. "red|blue:1" gives red and blue with
                    // blue ticked. Other types render a text box whose value is attribute-encoded.
                    if (Fields1.InputType == 1)
                    {
                        string FieldValue = string.Empty;
                        if (!string.IsNullOrEmpty(Fields1.FieldValue))
                        {
                            string[] ValueId = Fields1.FieldValue.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            string[] ValueName = ValueId[0].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // The InputType marker is only emitted when options exist, so an empty
                            // checkbox field posts none and is saved with type 0.
                            FieldValue += "<input type=\"hidden\" name=\"InputType" + i + "\" value=\"1\" />";
                            for (int j = 0; j < ValueName.Length; j++)
                            {
                                if (ValueId.Length > 1)
                                {
                                    if (ValueId[1] == j.ToString())
                                        FieldValue += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + ValueName[j] + "\" checked=\"checked\" />" + ValueName[j] + " ";
                                    else
                                        FieldValue += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + ValueName[j] + "\" />" + ValueName[j] + " ";
                                }
                                else
                                    FieldValue += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + ValueName[j] + "\" />" + ValueName[j] + " ";
                            }
                        }
                        HiddInput +="<td class=\"Line\">" + FieldValue + "</td></tr>";
                    }
                    else
                        HiddInput += "<td class=\"Line\"><input type=\"text\" size=\"50\" maxlength=\"250\" name=\"Field" + i + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Fields1.FieldValue) + "\" class=\"input_text\" /></td></tr>";
                }
                // The count tells OkBtn_Click how many FieldName, Field and InputType sets to
                // read.
                this.lit_Field.Text = HiddInput + "<input type=\"hidden\" name=\"FieldNameCount\" value=\"" + Norms_ent.Fields1.Count + "\" />";
            }
            else
                this.lit_Field.Text = "";

            if (Norms_ent.Fields2 != null)
            {
                string descFildName = string.Empty;
                string descFieldValue = string.Empty;
                for (int i = 0; i < Norms_ent.Fields2.Count; i++)
                {
                    Field2_Ent Fields2 = (Field2_Ent)Norms_ent.Fields2[i];
                    // Each description gets a tab cell btn i that calls ClickBtn with the tab
                    // total (description count plus one) and carries a hidden DescFieldName i.
                    descFildName += "<td id=\"btn" + i + "\" align=\"center\" nowrap=\"nowrap\" class=\"ActiveBtn1\" onclick=\"ClickBtn(this," + (Norms_ent.Fields2.Count + 1).ToString() + ");\">" + Fields2.FieldName + "<input type=\"hidden\" name=\"DescFieldName" + i + "\" value=\"" + Fields2.FieldName + "\" /></td>";
                    // Each tab's body is a tbody desc i holding a textarea with the stored text
                    // HTML-encoded.
                    descFieldValue += "<tbody id=\"desc" + i + "\" style=\"display:\">";
                    descFieldValue += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    descFieldValue += "<td colspan=\"2\" class=\"Line\">";
                    descFieldValue += "<textarea name=\"DescFieldValue" + i + "\" id=\"DescFieldValue" + i + "\" rows=\"20\" style=\"width: 100%\">" + HttpUtility.HtmlEncode(Fields2.FieldValue) + "</textarea>";
                    descFieldValue += "</td></tr></tbody>";

                    xheditorjs += "$('#DescFieldValue" + i + "').xheditor({ upLinkUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upLinkExt: \"doc,xls,ppt,pdf,zip,rar,txt\", upImgUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upImgExt: \"jpg,jpeg,gif,png\", upFlashUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upFlashExt: \"swf\", upMediaUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upMediaExt: \"wmv,avi,wma,mp3,mid\", shortcuts: { 'ctrl+enter': submitForm} });";
                }
                descFildName += "<input type=\"hidden\" name=\"DescFieldCount\" value=\"" + Norms_ent.Fields2.Count + "\" />";
                // The three fields point one past the last description tab; with 2 descriptions
                // they become 3, btn2 and desc2.
                this.btnNum = (Norms_ent.Fields2.Count + 1).ToString();
                this.SeoFieldValue = "desc" + Norms_ent.Fields2.Count;
                this.SeoField = "btn" + Norms_ent.Fields2.Count;

                this.lit_descFildName.Text = descFildName;
                this.lit_descFieldValue.Text = descFieldValue;

                this.xheditorjs = "$(pageInit);function pageInit(){"+xheditorjs+"}function submitForm(){$('#OkBtn').click();}";
                // Registered against UpdatePanel1 so the script runs after the partial postback
                // that rebuilt the tabs; it sets up the editors on load and then selects the tab
                // after the descriptions.
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", xheditorjs + "ClickBtn(document.getElementById('" + SeoField + "')," + btnNum + ")", true);


                // check() runs checkForm first and then copies each editor's value into its
                // textarea before the postback; OkBtn is switched to call it.
                StringBuilder Script = new StringBuilder();
                Script.Append("function check(){var frm = document.forms[0];if(!checkForm(frm)){return false;}else{");
                for (int i = 0; i < Norms_ent.Fields2.Count; i++)
                {
                    Script.Append("document.getElementById(\"DescFieldValue" + i + "\").value = $('#DescFieldValue" + i + "').val();");
                }
                Script.Append("return true;}}");
                OkBtn.OnClientClick = "return check();";
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "checkForm", Script.ToString(), true);
            }
            else
            {
                // With no description fields, the tab literals and the editor script are emptied.
                this.lit_descFildName.Text = "";
                this.lit_descFieldValue.Text = "";
                this.xheditorjs = "";
            }
        }

        #endregion

        #region 栏目选择MenuList_Selectchanged

        /// <summary>
        /// Refills the categories for the site and menu, then reruns the category handler for the
        /// refreshed list. The lit_Field, lit_descFildName and xheditorjs output of that call is
        /// then emptied.
        /// </summary>
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowtoProLb(this.drp_SiteList.SelectedValue, this.drp_MenuList.SelectedValue);
            drp_ProLBList_SelectedIndexChanged(sender, e);
            lit_descFildName.Text = "";
            lit_Field.Text = "";
            this.xheditorjs = "";
        }

        #endregion

        #region 站点选择SiteList_Selectchanged

        /// <summary>
        /// Refills menus for the site (leaving the placeholder on top), then categories and
        /// category output as on a menu change, and finally reloads the site's templates.
        /// </summary>
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(this.drp_SiteList.SelectedValue);
            ShowtoProLb(this.drp_SiteList.SelectedValue, this.drp_MenuList.SelectedValue);
            drp_ProLBList_SelectedIndexChanged(sender, e);
            lit_descFildName.Text = "";
            lit_Field.Text = "";
            this.xheditorjs = "";
            ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
        }

        #endregion

        #region 显示所有站点Sitedrp

        /// <summary>
        /// Lists sites in state 1 with a "0" placeholder at the top, so on first load the template
        /// list is filled for site 0.
        /// </summary>
        private void ShowSiteDrp()
        {
            int SiteState = 1;
            WebSite_Collection SiteCollection = IxriZa.DAL.WebSite.Get_WebSiteList(SiteState, "SiteID", "SiteName");
            for (int i = 0; i < SiteCollection.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = SiteCollection[i].SiteID.ToString();
                item.Text = SiteCollection[i].SiteName;
                this.drp_SiteList.Items.Add(item);
            }
            this.drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            ShowDrpTempList(Convert.ToInt32(this.drp_SiteList.SelectedValue));
        }

        #endregion

        #region 根据站点显示栏目

        /// <summary>
        /// Rebuilds the menu list for a site, keeping only menus with IsAct and AttRib of 1;
        /// Convert.ToInt32 throws on a non-numeric site value.
        /// </summary>
        private void ShowMenuDrp(string SiteId)
        {
            this.drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);
            int IsAct = 1;
            int AttRib = 1;
            WebMenuCollection MenuCollection = IxriZa.DAL.WebMenu.Get_MenuList(siteid, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < MenuCollection.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = MenuCollection[i].MenuID.ToString();
                item.Text = MenuCollection[i].MenuName;
                this.drp_MenuList.Items.Add(item);
            }
            this.drp_MenuList.Items.Insert(0, new ListItem("请选所属栏目", "0"));
        }

        #endregion

        #region 根据站点和栏目显示产品类别

        private void ShowtoProLb(string SiteId, string Menuid)
        {
            drp_ProLBList.Items.Clear();
            // The key joins the list's client id, site, menu and a suffix, so each site and menu
            // pair has its own cached list.
            string key = this.drp_ProLBList.ClientID + SiteId + Menuid + "addpro";
            if (Read_Cache(key) != null)
            {
                // The cached items are copied into this page's list instead of rebuilding the
                // category tree.
                foreach (ListItem item in (ListItem[])Read_Cache(key))
                {
                    drp_ProLBList.Items.Add(new ListItem(item.Text, item.Value));
                }
            }
            else
            {
                // On a cache miss the category tree is built into the list and the placeholder is
                // added. The whole list, placeholder included, is then cached, so a cached read
                // needs no extra insert.
                ProLB_HtmlControls Procontrols = new ProLB_HtmlControls(SiteId, Menuid);
                Procontrols.ShowDrpProductLbID(0, ref this.drp_ProLBList);
                drp_ProLBList.Items.Insert(0, new ListItem("选择产品类别", "0"));
                ListItem[] items = new ListItem[drp_ProLBList.Items.Count];
                drp_ProLBList.Items.CopyTo(items, 0);
                Set_Cache(key, items);
            }
        }

        #endregion

        #region 设置TXTBOX判断Set_Control

        /// <summary>
        /// Each entry is a label, a tilde and a rule, ended by '!', paired by position with the six
        /// controls passed to the base Set_Control. The sort box also gets an IsDigit keydown
        /// handler, and the update time defaults to today in yyyy-MM-dd form.
        /// </summary>
        private void Set_Control()
        {
            string[] Items = new string[6] { "产品类别~!", "产品编吗~noChinese!", "产品名称~!", "上传图片~!", "更新时间~date!", 
            "排序~int!" };
            Set_Control(Items, this.drp_ProLBList, this.txt_ProNo, this.txt_ProName, this.txt_DefaultPic, this.txt_uTime, this.txt_SortNo);
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            txt_uTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }

        #endregion

        #region 显示产品模板

        /// <summary>
        /// Lists the site's product-content templates, preselects any marked DefaultAct 1, and puts
        /// a "0" placeholder at the top.
        /// </summary>
        private void ShowDrpTempList(int SiteId)
        {
            this.drp_TempList.Items.Clear();
            TempCollection TempCollection = Templates.GetTemplatesItems(Templates.TempType.ProContent, SiteId);
            foreach (Template_Ent item in TempCollection)
            {
                ListItem Litem = new ListItem();
                Litem.Value = item.TempID.ToString();
                Litem.Text = item.TempName;
                if (item.DefaultAct == 1)
                    Litem.Selected = true;
                this.drp_TempList.Items.Add(Litem);
            }
            this.drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
        #endregion

        #endregion

    }
}
