/*
 * Base page for forms, built on ValidationPage. Set_Control makes sure the form-check and calendar
 * scripts are included and then sets each passed TextBox or DropDownList's title attribute from
 * the matching entry in a parallel string array.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace IxriZa.WebPage
{
    /// <summary>
    /// FrmControl 的摘要说明
    /// </summary>
    public class FrmControl : ValidationPage
    {
        #region 设置按钮控件的一些属性
        protected void Set_Control(string[] Attribstr, params object[] MyObject)
        {
            // The key check keeps repeated calls from adding the same include again.
            if (!ClientScript.IsClientScriptIncludeRegistered(this.GetType(), "CheckForm"))
            {
                Page.ClientScript.RegisterClientScriptInclude("CheckForm", SysRootUrl + "/SyleLor_Manager/JavaScript/CheckForm.js");
            }
            if (!ClientScript.IsClientScriptIncludeRegistered(this.GetType(), "Data_Selector"))
            {
                Page.ClientScript.RegisterClientScriptInclude("Data_Selector", SysRootUrl + "/SyleLor_Manager/Module/Data_Selector/popcalendar.js");
                // The stylesheet link and imgDir script are injected as raw Label text into
                // Page.Header, which requires a server-side head element.
                Label addLink = new Label();
                addLink.Text = "<link type=\"text/css\" rel=\"Stylesheet\" href=\"" + SysRootUrl + "/SyleLor_Manager/Module/Data_Selector/popcalendar.css\" /><script language=\"javascript\" type=\"text/javascript\">var imgDir='" + SysRootUrl + "/module/Data_Selector/';</script>";
                Page.Header.Controls.Add(addLink);
            }
            int n = MyObject.Length;
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    // Matching is by exact runtime type name, so subclasses of TextBox or
                    // DropDownList, and all other controls, are skipped.
                    string cstype = MyObject[i].GetType().Name;
                    switch (cstype)
                    {
                        case "TextBox":
                            ((TextBox)MyObject[i]).Attributes.Add("title", Attribstr[i]);
                            break;
                        case "DropDownList":
                            ((DropDownList)MyObject[i]).Attributes.Add("title", Attribstr[i]);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
