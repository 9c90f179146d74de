/*
 * Creates a picture slideshow record from a name, a picture height and width, and a player script
 * chosen from the .aspx files in Scripts/PicPlay, then returns to the list page. The file list and
 * validation rules are set up only on first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using IxriZa.WebPage;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.DAL.Ad;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    public partial class AddFrm : FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                Set_Control();
                GetExeFileList();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Values pair with keys by position, so height comes before width here although the
            // validation list orders width first.
            string[] values = new string[] { txt_AdName.Text.Trim(), txt_PicH.Text.Trim(), txt_PicW.Text.Trim(), drp_ExeFile.SelectedValue };
            string[] keys = new string[] { "AdName", "PicH", "PicW", "ExeFile" };

            PicPlay.PicPlay_Insert(values, keys);
            Response.Redirect("index.aspx");
        }

        private void Set_Control()
        {
            string[] ctlList = new string[] { "播放名称~!", "图片宽度~int!", "图片高度~int!" };
            Set_Control(ctlList, new object[] { txt_AdName, txt_PicW, txt_PicH });
            txt_PicH.Attributes.Add("onkeydown", "IsDigit();");
            txt_PicW.Attributes.Add("onkeydown", "IsDigit();");
        }

        private void GetExeFileList()
        {
            // Only bare file names are stored, as both value and text, with the placeholder value
            // "0" on top.
            string folder = SysRootUrl + "/Scripts/PicPlay";
            string[] fs = Directory.GetFiles(Server.MapPath(folder), "*.aspx");
            foreach (string f in fs)
            {
                string s = Path.GetFileName(f);
                ListItem item = new ListItem();
                item.Value = s;
                item.Text = s;
                this.drp_ExeFile.Items.Add(item);
            }

            drp_ExeFile.Items.Insert(0, new ListItem("请选择播放样式文件", "0"));
        }
    }
}
