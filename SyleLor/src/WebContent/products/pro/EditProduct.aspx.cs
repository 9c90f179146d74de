/*
 * Loads one product, chosen by the ProID query-string value, into an admin edit form and writes it
 * back. On the first request GetProductInfo fills the site, menu, category and template lists in
 * dependency order, sets every field, and builds the custom-field HTML through
 * ShowProductTypeData. Changing a site, menu or category on postback refills the lists below it
 * and rebuilds those fields. OkBtn_Click renames the generated page, regenerates thumbnails when
 * the default picture changed, updates the product row, replaces its PostField and DescField rows
 * from posted form keys, optionally regenerates the static page, then redirects to the list. The
 * input names FieldName{i}, Field{i}, InputType{i}, DescFieldName{i}, DescFieldValue{i} and the
 * two count inputs tie the rendering code to the saving code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Common.HtmlControl;

namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class EditProduct : IxriZa.WebPage.FrmControl
    {
        /// <summary>
        /// Read once when the page object is built and kept as a string; every DAL call converts it
        /// with Convert.ToInt32, and it is also concatenated into the file name and into each
        /// inserted custom-field row.
        /// </summary>
        private string ProID = HttpContext.Current.Request.QueryString["ProID"];
        /// <summary>
        /// Total number of description tabs plus one extra tab, written as text so the markup and
        /// the startup script can use it directly; stays "0" when no description fields are
        /// rendered.
        /// </summary>
        protected string btnNum = "0";
        protected string jstr = string.Empty;
        protected string SeoField;
        protected string SeoFieldValue;
        /// <summary>
        /// Accumulates one pageInit{i} function per description field with +=, and then a
        /// submitForm function; it is registered as a startup script along with jstr.
        /// </summary>
        protected string xheditorjs;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because ASP.NET raises
            // control events only for handlers wired before its event phase; wiring them inside
            // the IsPostBack check would leave the drop-downs and the button silent.
            this.drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            this.drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            this.drp_ProLBList.SelectedIndexChanged += new EventHandler(drp_ProLBList_SelectedIndexChanged);
            this.OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {

                // Set before GetProductInfo on purpose: when description tabs exist,
                // ShowTypeExtFieldValue2 or ShowExtFieldValue2 replaces this with "return
                // check();", and that later assignment must win.
                OkBtn.OnClientClick = "return checkForm(this.form);";
                GetProductInfo();
                // Runs after GetProductInfo, so the date it writes into txt_uTime takes the place
                // of the date loaded from the product.
                Set_Control();



            }
        
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            string FileName = string.Empty;
            // The hidden FileName control holds the name as loaded, so a case-insensitive mismatch
            // with the textbox means the user renamed the page. Example: typed "Chair", ProID 42,
            // ProNo "A1" gives "chair_42_a1" before Replace_NoDirStr is applied with "_".
            if (this.FileName.Value.ToLower() != this.txt_FileName.Text.Trim().ToLower())
            {
                string HtmlExt = IxriZa.Common.Funcs.GetConfigValue("htmlext");//获取内容页默认扩展名
                // The folder of the old generated page is built from the site and menu selected
                // now, as SysRootUrl/SiteVer/MenuDiy, and the configured extension is appended to
                // the old name before deletion.
                string Tem_Path = IxriZa.DAL.WebSite.Get_WebSite_Info(Convert.ToInt32(drp_SiteList.SelectedValue), new string[] { "SiteVer" }).SiteVer + "/" + IxriZa.DAL.WebMenu.Get_WebMenuInfo(Convert.ToInt32(drp_MenuList.SelectedValue), new string[] { "MenuDiy" }).MenuDiy;
                Tem_Path = this.SysRootUrl + "/" + Tem_Path;
                IxriZa.Common.Funcs.DeleteFile(Server.MapPath(Tem_Path + "/" + this.FileName.Value + HtmlExt));
                FileName = IxriZa.Common.Funcs.Replace_NoDirStr(this.txt_FileName.Text.Trim().ToLower() + "_" + this.ProID + "_" + this.txt_ProNo.Text.Trim().ToLower(), "_");
            }
            else
                FileName = this.txt_FileName.Text.Trim();
            // When the name is unchanged and still blank, it falls back to ProID and ProNo; with
            // ProID 42 and ProNo "A1" the result is "42_a1".
            if (string.IsNullOrEmpty(FileName) || FileName == "")
                FileName = IxriZa.Common.Funcs.Replace_NoDirStr(this.ProID + "_" + this.txt_ProNo.Text.Trim(), "_").ToLower();

            string picurl = string.Empty;
            // The picture root is read from configuration once and then served from the page cache
            // under the same key, prefixed with SysRootUrl.
            if (this.Read_Cache("productpic_path") != null) picurl = this.Read_Cache("productpic_path").ToString();
            else
            {
                picurl = this.SysRootUrl + "/" + IxriZa.Common.Funcs.GetConfigValue("productpic_path");
                this.Set_Cache("productpic_path", picurl);
            }
            int Product_spicW = 0;
            int Product_spicH = 0;
            int Product_mpicW = 0;
            int Product_mpicH = 0;
            // The four thumbnail sizes follow the same read-or-fill cache pattern; a configuration
            // value that is not a number makes Convert.ToInt32 throw before any file or database
            // change.
            if (this.Read_Cache("Product_spicW") != null) Product_spicW = Convert.ToInt32(this.Read_Cache("Product_spicW"));
            else
            {
                Product_spicW = Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("Product_spicW"));
                this.Set_Cache("Product_spicW", Product_spicW);
            }
            if (this.Read_Cache("Product_spicH") != null) Product_spicH = Convert.ToInt32(this.Read_Cache("Product_spicH"));
            else
            {
                Product_spicH = Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("Product_spicH"));
                this.Set_Cache("Product_spicH", Product_spicH);
            }
            if (this.Read_Cache("Product_mpicW") != null) Product_mpicW = Convert.ToInt32(this.Read_Cache("Product_mpicW"));
            else
            {
                Product_mpicW = Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("Product_mpicW"));
                this.Set_Cache("Product_mpicW", Product_mpicW);
            }
            if (this.Read_Cache("Product_mpicH") != null) Product_mpicH = Convert.ToInt32(this.Read_Cache("Product_mpicH"));
            else
            {
                Product_mpicH = Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("Product_mpicH"));
                this.Set_Cache("Product_mpicH", Product_mpicH);
            }
            IxriZa.Common.FStream fs = new IxriZa.Common.FStream();

            // OldPic1 to OldPic3 are plain fields and are not kept across postbacks, so the stored
            // picture paths are loaded again from the database here.
            IxriZa.Entities.Product.Product_Ent _OldProduct = IxriZa.DAL.Product.Product.GetProductInfo(Convert.ToInt32(ProID), new string[0]);
            // Lowercased and null-coalesced so the comparison below ignores case and still works
            // when no picture was saved.
            OldPic3 = (_OldProduct.Pic3 ?? string.Empty).ToLower();
            OldPic2 = _OldProduct.Pic2;
            OldPic1 = _OldProduct.Pic1;
            //生成图片
            if (OldPic3 != this.txt_DefaultPic.Text.Trim().ToLower())
            {
                // The new default picture must already exist on disk; the exception is thrown
                // before anything is deleted, so the old images stay when it is missing.
                if (!System.IO.File.Exists(Server.MapPath(this.txt_DefaultPic.Text.Trim())))
                {
                    throw new Exception("默认图片不存在，请重新上传！");
                }
                IxriZa.Common.Funcs.DeleteFile(Server.MapPath(OldPic1));
                IxriZa.Common.Funcs.DeleteFile(Server.MapPath(OldPic2));
                IxriZa.Common.Funcs.DeleteFile(Server.MapPath(OldPic3));

                // The new path keeps the case the user typed and is saved as Pic3; Pic1 and Pic2
                // are the paths returned by Set_SmallImg.
                OldPic3 = this.txt_DefaultPic.Text.Trim();

                // Small and medium copies go into small/ and medium/ folders under the picture
                // root, each inside a subfolder named by today's date in yyyy-MM-dd form, sized by
                // the cached width and height.
                OldPic1 = fs.Set_SmallImg(OldPic3, picurl + "/small/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", Product_spicW, Product_spicH);
                OldPic2 = fs.Set_SmallImg(OldPic3, picurl + "/medium/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", Product_mpicW, Product_mpicH);
            }

            //更新产品
            int IsNew = this.chk_IsNew.Checked ? 1 : 0;
            int IsTj = this.chk_IsTj.Checked ? 1 : 0;
            int IsHot = this.chk_IsHot.Checked ? 1 : 0;
            // Values are matched to the column-name array in Product_Update by position: both hold
            // 18 entries, and reordering one without the other writes data into the wrong columns.
            // ProDoc is read straight from the posted form key "txt_ProDoc".
            string[] myProduct = new string[]{this.drp_SiteList.SelectedValue, this.drp_MenuList.SelectedValue,
                    this.drp_ProLBList.SelectedValue, this.txt_ProNo.Text.Trim(), this.txt_ProName.Text.Trim(),
                    OldPic1, OldPic2, OldPic3, Request.Form.Get("txt_ProDoc"),
                    this.txt_uTime.Text.Trim(), IsNew.ToString(),  IsTj.ToString(), IsHot.ToString(),
                    this.txt_SortNo.Text.Trim(),this.txt_MateKey.Text.Trim(),this.txt_MateDesc.Text.Trim(),FileName,
                     this.drp_TempList.SelectedValue};
            IxriZa.DAL.Product.Product.Product_Update(myProduct, Convert.ToInt32(ProID),
                new string[] { 
                  "SiteID","MenuID","LbID","ProNo","ProName","Pic1","Pic2","Pic3","ProDoc","uTime","IsNew","IsTj","IsHot","SortNo","MateKey","MateDesc","FileName","TempID"
                });
            //先删除自定数据
            using (IxriZa.DAL.Access access = new IxriZa.DAL.Access())
            {
                // All custom rows for the product are deleted before the posted ones are inserted,
                // so the saved set is exactly what the form sent and repeated saves do not
                // duplicate rows.
                access.DataDelete("PostField", "ProID", Convert.ToInt32(ProID));
                access.DataDelete("DescField", "ProID", Convert.ToInt32(ProID));
            }
            //自定义数据 重新加入
            string FieldNameCount = Request.Form.Get("FieldNameCount");
            // The count comes from the hidden FieldNameCount input written by the field renderers;
            // when no custom fields were rendered it is missing and nothing is inserted.
            if (!string.IsNullOrEmpty(FieldNameCount))
            {
                string FieldName = string.Empty;
                string FieldValue = string.Empty;
                string InputType = string.Empty;
                for (int i = 0; i < Convert.ToInt32(FieldNameCount); i++)
                {
                    FieldName = Request.Form.Get("FieldName" + i);
                    // For a checkbox group every box shares the name Field{i}, and
                    // NameValueCollection.Get joins the checked values with commas, e.g.
                    // "Red,Blue"; with nothing checked it returns null.
                    FieldValue = Request.Form.Get("Field" + i);

                    InputType = Request.Form.Get("InputType" + i);
                    // Only checkbox groups render an InputType{i} input (value "1"), so a missing
                    // value marks a text field and is stored as "0".
                    if (string.IsNullOrEmpty(InputType)) InputType = "0";
                    string[] mypostfield = new string[] { this.ProID, FieldName, FieldValue, InputType };
                    IxriZa.DAL.Product.Product.PostField_Insert(mypostfield, new string[] { "ProID", "FieldName", "FieldValue", "InputType" });
                }
            }
            // Description fields are read the same way, pairing DescFieldName{i} with the textarea
            // DescFieldValue{i} for each index below DescFieldCount.
            string DescFieldCount = Request.Form.Get("DescFieldCount");
            if (!string.IsNullOrEmpty(DescFieldCount))
            {
                string FieldName = string.Empty;
                string FieldValue = string.Empty;

                for (int i = 0; i < Convert.ToInt32(DescFieldCount); i++)
                {
                    FieldName = Request.Form.Get("DescFieldName" + i);
                    FieldValue = Request.Form.Get("DescFieldValue" + i);

                    string[] mypost = new string[] { this.ProID, FieldName, FieldValue };
                    IxriZa.DAL.Product.Product.DescField_Insert(mypost, new string[] { "ProID", "FieldName", "FieldValue" });
                }
            }
            try
            {
                // Category values are comma paths with a trailing comma. For "3,7,12," the
                // trailing character is cut, giving the class path "3,7,12", and the part after
                // the last comma, "12", becomes the class id; "3," gives "3" for both.
                if (chk_create.Checked)
                {
                    string classid = drp_ProLBList.SelectedValue;
                    classid = classid.Substring(0, classid.Length - 1);
                    string classpath = classid;
                    if (classid.IndexOf(",") != -1) classid = classid.Substring(classid.LastIndexOf(",") + 1);

                    SolvoVel.SiteWeb.CreateProduct(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(classid), classpath, Convert.ToInt32(ProID));

                }
            }
            catch
            {
                throw new Exception("生成失败，请检查产品内容模板！");
            }
            // Reached only when nothing above threw; the list page gets the category path without
            // its trailing comma, e.g. "3,7,12".
            Response.Redirect("ProductList.aspx?ClassId=" + this.drp_ProLBList.SelectedValue.Substring(0, this.drp_ProLBList.SelectedValue.Length - 1));
            
        }

        void drp_ProLBList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProductTypeData();
        }

        #region 自定义数据
        /// <summary>
        /// Finds the deepest category id in the selected comma path, as in OkBtn_Click, then
        /// compares the product's stored TypeID with that category's. A different type shows the
        /// category's field definitions; the same type shows the product's saved values and falls
        /// back to the definitions when none are saved. A value without a comma, such as "0", is
        /// used as it is.
        /// </summary>
        private void ShowProductTypeData()
        {
            //下级完全数据
            string ClassId = drp_ProLBList.SelectedValue;
            if (drp_ProLBList.SelectedValue.IndexOf(",") != -1)
            {
                ClassId = drp_ProLBList.SelectedValue.Substring(0, drp_ProLBList.SelectedValue.Length - 1);
                if (ClassId.IndexOf(",") != -1) ClassId = ClassId.Substring(ClassId.LastIndexOf(",") + 1);
            }
            // The product is loaded again on each call, so saved values come from the database and
            // not from the form.
            IxriZa.Entities.Product.Product_Ent _Product = IxriZa.DAL.Product.Product.GetProductInfo(Convert.ToInt32(ProID), new string[0]);
            IxriZa.Entities.Product.ProLB_Ent _ProLB = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(Convert.ToInt32(ClassId), new string[] { "TypeID" });

            if (_Product.TypeID != _ProLB.TypeID)
            {
                ShowTypeExtFieldValue1(_ProLB);
                ShowTypeExtFieldValue2(_ProLB);
            }
            else
            {
                if (_Product.PostFieldItems != null && _Product.PostFieldItems.Count > 0) ShowExtFieldValue1(_Product);
                else ShowTypeExtFieldValue1(_ProLB);
                if (_Product.DescFieldItems != null && _Product.DescFieldItems.Count > 0) ShowExtFieldValue2(_Product);
                else ShowTypeExtFieldValue2(_ProLB);
            }

        }
        /// <summary>
        /// 显示类型自定义前台内容
        /// </summary>
        /// <param name="ProLB"></param>
        private void ShowTypeExtFieldValue1(IxriZa.Entities.Product.ProLB_Ent ProLB)
        {
            // One table row per field; the loop index i is the suffix that links the hidden name,
            // the value inputs and InputType{i}. InputType 1 is a checkbox group whose FieldValue
            // has the form "options:index": "S|M|L:1" gives three boxes with M checked. Any other
            // InputType gives a text input whose value is attribute-encoded.
            if (ProLB.Fields1 != null)
            {
                string FildNameStr = string.Empty;
                for (int i = 0; i < ProLB.Fields1.Count; i++)
                {
                    IxriZa.Entities.Product.Field1_Ent _Field = (IxriZa.Entities.Product.Field1_Ent)ProLB.Fields1[i];
                    FildNameStr += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    FildNameStr += "<td nowrap class=\"Line\"><input type=\"hidden\" name=\"FieldName" + i + "\" value=\"" + _Field.FieldName + "\" />" + _Field.FieldName + "：</td>";
                    if (_Field.InputType == 1)
                    {
                        string typestr = string.Empty;
                        if (!string.IsNullOrEmpty(_Field.FieldValue))
                        {
                            string[] F = _Field.FieldValue.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            string[] type = F[0].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            typestr += "<input type=\"hidden\" name=\"InputType" + i + "\" value=\"1\" />";
                            for (int t = 0; t < type.Length; t++)
                            {
                                if (F.Length > 1)
                                {
                                    // F[1] is compared as text with the option's position, so only
                                    // the single option at that zero-based index is pre-checked.
                                    if (F[1] == t.ToString()) typestr += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + type[t] + "\" checked=\"checked\" />" + type[t] + " ";
                                    else typestr += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + type[t] + "\" />" + type[t] + " ";
                                }
                                else
                                    typestr += "<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + type[t] + "\" />" + type[t] + " ";
                            }
                        }
                        FildNameStr += "<td class=\"Line\">" + typestr + "</td></tr>";
                    }
                    else
                    {
                        FildNameStr += "<td class=\"Line\"><input type=\"text\" size=\"50\" maxlength=\"250\" name=\"Field" + i + "\" value=\"" + HttpUtility.HtmlAttributeEncode(_Field.FieldValue) + "\" class=\"input_text\" /></td></tr>";
                    }
                }
                // The count is written after the rows so OkBtn_Click knows how many indexes to
                // read; when Fields1 is null the literal is emptied and no count is posted.
                lit_Field.Text = FildNameStr + "<input type=\"hidden\" name=\"FieldNameCount\" value=\"" + ProLB.Fields1.Count + "\" />";
            }
            else
                lit_Field.Text = "";
        }
        /// <summary>
        /// 显示类型自定义详细说明
        /// </summary>
        /// <param name="ProLB"></param>
        private void ShowTypeExtFieldValue2(IxriZa.Entities.Product.ProLB_Ent ProLB)
        {
            // Each description field gets a tab cell btn{i} and a tbody desc{i} holding textarea
            // DescFieldValue{i}. Clicking a tab calls ClickBtn with the total tab count, which is
            // the field count plus one extra tab, and starts the xheditor on that textarea through
            // pageInit{i}.
            if (ProLB.Fields2 != null)
            {
                string descFieldName = string.Empty;

                string descStr = string.Empty;
                for (int i = 0; i < ProLB.Fields2.Count; i++)
                {
                    IxriZa.Entities.Product.Field2_Ent _Field = (IxriZa.Entities.Product.Field2_Ent)ProLB.Fields2[i];

                    descFieldName += "<td id=\"btn" + i + "\" align=\"center\" nowrap=\"nowrap\" class=\"ActiveBtn1\" onclick=\"ClickBtn(this," + (ProLB.Fields2.Count + 1) + ");$(pageInit" + i + ");\">" + _Field.FieldName + "<input type=\"hidden\" name=\"DescFieldName" + i + "\" value=\"" + _Field.FieldName + "\" /></td>";

                    descStr += "<tbody id=\"desc" + i + "\">";

                    descStr += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    descStr += "<td colspan=\"2\" class=\"Line\">";
                    descStr += "<textarea name=\"DescFieldValue" + i + "\" id=\"DescFieldValue" + i + "\" rows=\"20\" style=\"width: 100%\">" + HttpUtility.HtmlEncode(_Field.FieldValue) + "</textarea>";
                    descStr += "</td></tr></tbody>";

                    xheditorjs += "function pageInit" + i + "(){$('#DescFieldValue" + i + "').xheditor({ upLinkUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upLinkExt: \"doc,xls,ppt,pdf,zip,rar,txt\", upImgUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upImgExt: \"jpg,jpeg,gif,png\", upFlashUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upFlashExt: \"swf\", upMediaUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upMediaExt: \"wmv,avi,wma,mp3,mid\", shortcuts: { 'ctrl+enter': submitForm} });}";



                }
                lit_descFildName.Text = descFieldName + "<input type=\"hidden\" name=\"DescFieldCount\" value=\"" + ProLB.Fields2.Count + "\" />";
                // With three fields, btnNum is "4", and SeoField and SeoFieldValue name the extra
                // tab "btn3" and its body "desc3", the index right after the last field.
                btnNum = (ProLB.Fields2.Count + 1).ToString();
                SeoFieldValue = "desc" + ProLB.Fields2.Count;
                SeoField = "btn" + ProLB.Fields2.Count;
                lit_descFieldValue.Text = descStr;

                // The startup call selects the extra tab, so the page opens on it rather than on a
                // description editor.
                jstr = "ClickBtn(document.getElementById('" + SeoField + "')," + btnNum + ");";
                xheditorjs += "function submitForm(){$('#OkBtn').click();}";
                // Registered against UpdatePanel1 so the editor functions and the tab selection
                // are sent again after partial postbacks inside the panel.
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", xheditorjs + jstr, true);

                #region 重写Form验证内容
                // Builds a client check() that runs checkForm first and then, for each index,
                // assigns DescFieldValue{i}'s value from jQuery val() before allowing the submit,
                // so every textarea posts under the name OkBtn_Click reads.
                System.Text.StringBuilder strBud = new System.Text.StringBuilder();
                strBud.Append("function check(){var frm = document.forms[0];if(!checkForm(frm)){return false;}else{");
                for (int i = 0; i < ProLB.Fields2.Count; i++)
                {
                    strBud.Append("document.getElementById(\"DescFieldValue" + i + "\").value = $('#DescFieldValue" + i + "').val();");
                }
                strBud.Append("return true;}}");
                #endregion
                // Replaces the plain checkForm call set in Page_Load, because check() both
                // validates and copies the editor values.
                OkBtn.OnClientClick = "return check();";
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "checkForm", strBud.ToString(), true);
            }
            else
            {
                // Without description fields the tabs and textareas are cleared and no count is
                // posted, so saving inserts no DescField rows.
                lit_descFildName.Text = "";
                lit_descFieldValue.Text = "";
                xheditorjs = "";
            }
        }

        /// <summary>
        /// Same rows as ShowTypeExtFieldValue1 but filled from the product's saved PostField
        /// values. For checkbox fields the option list is looked up in ProductField1 by field name
        /// and the product's TypeID, and the saved value is shown as encoded text ahead of the
        /// bracketed checkbox list.
        /// </summary>
        private void ShowExtFieldValue1(IxriZa.Entities.Product.Product_Ent Product)
        {
            if (Product.PostFieldItems != null)
            {
                string FildNameStr = string.Empty;
                for (int i = 0; i < Product.PostFieldItems.Count; i++)
                {
                    IxriZa.Entities.Product.PostField_Ent _Field = (IxriZa.Entities.Product.PostField_Ent)Product.PostFieldItems[i];
                    FildNameStr += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    FildNameStr += "<td nowrap class=\"Line\"><input type=\"hidden\" name=\"FieldName" + i + "\" value=\"" + _Field.FieldName + "\" />" + _Field.FieldName + "：</td>";
                    if (_Field.InputType == 1)
                    {
                        string oldtype = string.Empty;
                        System.Text.StringBuilder sel = new System.Text.StringBuilder();
                        string[] F = null;
                        IxriZa.DAL.Access dal = new IxriZa.DAL.Access();

                        // Single quotes in the field name are doubled so they stay inside the SQL
                        // string literal; TypeID is numeric and is appended as it is.
                        oldtype = dal.getFieldValue("select FieldValue from ProductField1 where FieldName='" + (_Field.FieldName ?? string.Empty).Replace("'", "''") + "' and TypeID=" + Product.TypeID.ToString());
                        dal.Dispose();
                        // With no option list found, no checkboxes and no InputType{i} are
                        // rendered, so on save this index posts no value and is stored with
                        // InputType "0".
                        if (!string.IsNullOrEmpty(oldtype))
                        {
                            string[] type = oldtype.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            string[] arr_type = type[0].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            sel.Append("<input type=\"hidden\" name=\"InputType" + i + "\" value=\"1\" />");
                            for (int t = 0; t < arr_type.Length; t++)
                            {
                                if (!string.IsNullOrEmpty(_Field.FieldValue))
                                {
                                    // An option is pre-checked when its text appears anywhere in
                                    // the saved value: saved "Red,Blue" checks both "Red" and
                                    // "Blue".
                                    if (_Field.FieldValue.IndexOf(arr_type[t]) != -1) sel.Append("<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + arr_type[t] + "\" checked=\"checked\" />" + arr_type[t] + " ");
                                    else sel.Append("<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + arr_type[t] + "\" />" + arr_type[t] + " ");
                                }
                                else sel.Append("<input type=\"checkbox\" name=\"Field" + i + "\" value=\"" + arr_type[t] + "\" />" + arr_type[t] + " ");
                            }
                        }
                        FildNameStr += "<td class=\"Line\">" + HttpUtility.HtmlEncode(_Field.FieldValue) + " [重新选择：" + sel.ToString() + "]</td></tr>";
                    }
                    else
                    {
                        FildNameStr += "<td class=\"Line\"><input type=\"text\" size=\"50\" maxlength=\"250\" name=\"Field" + i + "\" value=\"" + HttpUtility.HtmlAttributeEncode(_Field.FieldValue) + "\" class=\"input_text\" /></td></tr>";
                    }
                }
                lit_Field.Text = FildNameStr + "<input type=\"hidden\" name=\"FieldNameCount\" value=\"" + Product.PostFieldItems.Count + "\" />";
            }
            else
                lit_Field.Text = "";
        }

        /// <summary>
        /// Mirrors ShowTypeExtFieldValue2 with the product's saved DescField rows, producing the
        /// same tab ids, editor functions, btnNum, SEO tab names and check() script, so OkBtn_Click
        /// reads both forms alike.
        /// </summary>
        private void ShowExtFieldValue2(IxriZa.Entities.Product.Product_Ent Product)
        {
            if (Product.DescFieldItems != null)
            {
                string descFieldName = string.Empty;

                string descStr = string.Empty;
                for (int i = 0; i < Product.DescFieldItems.Count; i++)
                {
                    IxriZa.Entities.Product.DescField_Ent _Field = (IxriZa.Entities.Product.DescField_Ent)Product.DescFieldItems[i];

                    descFieldName += "<td id=\"btn" + i + "\" align=\"center\" nowrap=\"nowrap\" class=\"ActiveBtn1\" onclick=\"ClickBtn(this," + (Product.DescFieldItems.Count + 1) + ");$(pageInit" + i + ");\">" + _Field.FieldName + "<input type=\"hidden\" name=\"DescFieldName" + i + "\" value=\"" + _Field.FieldName + "\" /></td>";

                    descStr += "<tbody id=\"desc" + i + "\">";

                    descStr += "<tr class=\"Linetr1\" onMouseOver=\"this.className='Linetr2';\" onMouseOut=\"this.className='Linetr1';\">";
                    descStr += "<td colspan=\"2\" class=\"Line\">";
                    descStr += "<textarea name=\"DescFieldValue" + i + "\" id=\"DescFieldValue" + i + "\" rows=\"20\" style=\"width: 100%\">" + HttpUtility.HtmlEncode(_Field.FieldValue) + "</textarea>";
                    descStr += "</td></tr></tbody>";

                    xheditorjs += "function pageInit" + i + "(){$('#DescFieldValue" + i + "').xheditor({ upLinkUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upLinkExt: \"doc,xls,ppt,pdf,zip,rar,txt\", upImgUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upImgExt: \"jpg,jpeg,gif,png\", upFlashUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upFlashExt: \"swf\", upMediaUrl: \"../../../xheditor/Upload.aspx?immediate=1\", upMediaExt: \"wmv,avi,wma,mp3,mid\", shortcuts: { 'ctrl+enter': submitForm} });}";



                }
                lit_descFildName.Text = descFieldName + "<input type=\"hidden\" name=\"DescFieldCount\" value=\"" + Product.DescFieldItems.Count + "\" />";
                btnNum = (Product.DescFieldItems.Count + 1).ToString();
                SeoFieldValue = "desc" + Product.DescFieldItems.Count;
                SeoField = "btn" + Product.DescFieldItems.Count;
                lit_descFieldValue.Text = descStr;

                jstr = "ClickBtn(document.getElementById('" + SeoField + "')," + btnNum + ");";
                xheditorjs += "function submitForm(){$('#OkBtn').click();}";
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", xheditorjs + jstr, true);

                #region 重写Form验证内容
                System.Text.StringBuilder strBud = new System.Text.StringBuilder();
                strBud.Append("function check(){var frm = document.forms[0];if(!checkForm(frm)){return false;}else{");
                for (int i = 0; i < Product.DescFieldItems.Count; i++)
                {
                    strBud.Append("document.getElementById(\"DescFieldValue" + i + "\").value = $('#DescFieldValue" + i + "').val();");
                }
                strBud.Append("return true;}}");
                #endregion
                OkBtn.OnClientClick = "return check();";
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "checkForm", strBud.ToString(), true);
            }
            else
            {
                lit_descFildName.Text = "";
                lit_descFieldValue.Text = "";
                xheditorjs = "";
            }
        }
        #endregion



        /// <summary>
        /// Refills the category list for the current site and menu, then reuses the category
        /// handler to rebuild the custom fields for the new selection.
        /// </summary>
        void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {

            ShowtoProLb(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            drp_ProLBList_SelectedIndexChanged(sender, e);
            lit_descFildName.Text = "";
            lit_Field.Text = "";
            xheditorjs = "";

        }

        /// <summary>
        /// Works down the dependency chain: menus for the new site, then categories for that site
        /// and the menu now selected, then the custom fields, and last the templates of the new
        /// site.
        /// </summary>
        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowtoProLb(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            drp_ProLBList_SelectedIndexChanged(sender, e);
            lit_descFildName.Text = "";
            lit_Field.Text = "";
            xheditorjs = "";
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        /// <summary>
        /// 产品
        /// </summary>
        private void GetProductInfo()
        {
            // Order matters: each list is filled before its SelectedValue is set, the menus depend
            // on the site, and the categories depend on the site and menu. Setting a SelectedValue
            // that no item holds makes the DropDownList throw.
            IxriZa.Entities.Product.Product_Ent _Product = IxriZa.DAL.Product.Product.GetProductInfo(Convert.ToInt32(ProID), new string[0]);
            ShowSiteDrp();
            drp_SiteList.SelectedValue = _Product.SiteID.ToString();
            ShowMenuDrp(_Product.SiteID.ToString());

            drp_MenuList.SelectedValue = _Product.MenuID.ToString();
            ShowtoProLb(_Product.SiteID.ToString(), _Product.MenuID.ToString());
            this.drp_ProLBList.SelectedValue = _Product.LbID;


            txt_ProNo.Text = _Product.ProNo;
            txt_ProName.Text = _Product.ProName;

            txt_DefaultPic.Text = _Product.Pic3;

            // These values serve only the first render; OkBtn_Click reloads them from the database
            // because plain fields are not kept across postbacks.
            OldPic3 = _Product.Pic3;
            OldPic2 = _Product.Pic2;
            OldPic1 = _Product.Pic1;

            txt_ProDoc.Value = _Product.ProDoc;

            chk_IsNew.Checked = _Product.IsNew == 1 ? true : false;
            chk_IsTj.Checked = _Product.IsTj == 1 ? true : false;
            chk_IsHot.Checked = _Product.IsHot == 1 ? true : false;

            txt_uTime.Text = _Product.uTime.ToString("yyyy-MM-dd");
            txt_SortNo.Text = _Product.SortNo.ToString();
            txt_MateDesc.Text = _Product.MateDesc;
            txt_MateKey.Text = _Product.MateKey;

            txt_FileName.Text = _Product.FileName;
            // The hidden copy keeps the name as loaded across the postback, so OkBtn_Click can
            // tell a rename apart from an unchanged name.
            FileName.Value = _Product.FileName;

            // Loads the templates again for the product's site, because ShowSiteDrp loaded them
            // for the placeholder site "0"; the stored TempID then takes the place of any default
            // selection.
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
            drp_TempList.SelectedValue = _Product.TempID.ToString();

            ShowProductTypeData();

            // WebExecute comes from the base page; the generate checkbox is shown, and checked,
            // only when it equals 1.
            chk_create.Checked = WebExecute == 1;
            chk_create.Visible = WebExecute == 1;

        }

        //站点列表
        private void ShowSiteDrp()
        {
            // Sites are added first and the placeholder with value "0" is inserted at index 0
            // afterwards, so it leads the list and is the selection when ShowDrpTempList runs
            // below.
            IxriZa.Collection.WebSite_Collection _WebSiteCollection = IxriZa.DAL.WebSite.Get_WebSiteList(1, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < _WebSiteCollection.Count; i++)
            {
                ListItem _ListItem = new ListItem();
                _ListItem.Value = _WebSiteCollection[i].SiteID.ToString();
                _ListItem.Text = _WebSiteCollection[i].SiteName;
                drp_SiteList.Items.Add(_ListItem);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }
        //栏目菜单
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            IxriZa.Collection.WebMenuCollection _WebMenuCollection = IxriZa.DAL.WebMenu.Get_MenuList(Convert.ToInt32(SiteId), 1, 1, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < _WebMenuCollection.Count; i++)
            {
                ListItem _ListItem = new ListItem();
                _ListItem.Value = _WebMenuCollection[i].MenuID.ToString();
                _ListItem.Text = _WebMenuCollection[i].MenuName;
                drp_MenuList.Items.Add(_ListItem);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选所属栏目", "0"));
        }
        //产品分类
        private void ShowtoProLb(string SiteId, string Menuid)
        {
            drp_ProLBList.Items.Clear();
            // The key combines the control's ClientID, the site, the menu and a fixed suffix, so
            // each site and menu pair caches its own list; the cached array already holds the
            // placeholder, so a cache hit adds nothing more.
            string cacheName = drp_ProLBList.ClientID + SiteId + Menuid + "editpro";
            if (Read_Cache(cacheName) != null)
            {
                foreach (ListItem pitem in (ListItem[])this.Read_Cache(cacheName))
                {
                    // New ListItem objects are made from each cached one, so the items attached to
                    // the control are separate from the array kept in the cache.
                    drp_ProLBList.Items.Add(new ListItem(pitem.Text, pitem.Value));
                }

            }
            else
            {
                IxriZa.Common.HtmlControl.ProLB_HtmlControls _ProLB_Html = new IxriZa.Common.HtmlControl.ProLB_HtmlControls(SiteId, Menuid);
                _ProLB_Html.ShowDrpProductLbID(0, ref drp_ProLBList);
                drp_ProLBList.Items.Insert(0, new ListItem("选择产品类别", "0"));
                ListItem[] pitems = new ListItem[drp_ProLBList.Items.Count];
                drp_ProLBList.Items.CopyTo(pitems, 0);
                Set_Cache(cacheName, pitems);
            }
        }

        private void Set_Control()
        {
            // Each entry pairs by position with one of the six controls passed to Set_Control
            // below; adding or reordering an entry needs the same change to the control list.
            string[] field =
            {
                "产品类别~!",
                "产品编吗~noChinese!",
                "产品名称~!",
                "上传图片~!",
                "更新时间~date!",
                "排序~int!"
            };
            Set_Control(field, this.drp_ProLBList, this.txt_ProNo, this.txt_ProName, this.txt_DefaultPic, this.txt_uTime, this.txt_SortNo);
            // Attaches the client-side IsDigit check to each key press in the sort-number box.
            this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            this.txt_uTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Protected so the page markup can read them; filled from the product in GetProductInfo
        /// and reset in OkBtn_Click to the paths that are actually saved.
        /// </summary>
        protected string OldPic3;
        protected string OldPic2;
        protected string OldPic1;

        private void ShowDrpTempList(int SiteId)
        {
            drp_TempList.Items.Clear();
            // Only product-content templates of the given site are listed; one whose DefaultAct is
            // 1 starts selected, and the placeholder inserted at index 0 afterwards does not
            // change that selection.
            IxriZa.Collection.TempCollection _tempCollection = IxriZa.DAL.Templates.GetTemplatesItems(IxriZa.DAL.Templates.TempType.ProContent, SiteId);
            foreach (IxriZa.Entities.Template_Ent _tempEnt in _tempCollection)
            {
                ListItem item = new ListItem();
                item.Value = _tempEnt.TempID.ToString();
                item.Text = _tempEnt.TempName;
                if (_tempEnt.DefaultAct == 1) item.Selected = true;
                drp_TempList.Items.Add(item);
            }

            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
