/*
 * On every load the page writes an inline script to the response. The script opens index.aspx in a
 * new window sized to nearly fill the screen, with no toolbar, menu bar, location bar or status
 * bar. If the browser returns no window object, it shows an alert and moves the current window to
 * index.aspx instead. Otherwise it closes the current window, leaving only the new one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager
{
    public partial class Default :IxriZa.WebPage.BasePage 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OpenFullScreen();
        }

        /// <summary>
        /// 以全屏方式打开主框架
        /// </summary>
        private void OpenFullScreen()
        {            
             // The window is the available screen size minus 10 pixels wide and 28 pixels high. A
             // random number from 0 to 999 is appended to the window name, so repeated calls
             // usually open a fresh window instead of reusing an earlier one.
             string cstext1 = "var nWidth = screen.availWidth - 10;" +
                              "var nHeight = screen.availHeight - 28;" +
                              "var strPro = \"height=\" + nHeight.toString() + \", border=none, width=\" + nWidth.toString() + \",top=0,left=0,\";" +
                              "strPro += \"toolbar=no,menubar=no, scrollbars=yes,resizable=yes, location=no, status=no\";" +
                              "var strRandom = (parseInt(Math.random() * 1000)).toString();" +
                              "var objWin = window.open(\"index.aspx\", \"SyleLor\"+strRandom, strPro);" +
                              "if(objWin == null){window.alert(\"错误：系统拦截了弹出窗口，未能以全屏打开本系统，请按如下方式关闭拦截功能：\\r\\n1.IE菜单“工具”->弹出窗口阻止程序->关闭弹出窗口阻止程序；\\r\\n2.如安装了雅虎、Google等工具条，请关闭工具条上的拦截功能。\");" +
                              "location.href=\"index.aspx\";}else{window.opener=null; //加此代码将不会弹出关闭提示\r\n" +
                              "window.open(\"\",\"_self\");window.close();}"
                              ;
                                    
               // Because this runs during Page_Load, the script is written ahead of whatever the
               // page markup later renders.
               Response.Write("<script>" + cstext1 + "</script>");
        
        }
    }
}
