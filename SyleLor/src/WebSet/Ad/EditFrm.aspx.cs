/*
 * Edits one slideshow record, whose id comes from the Adid query value and must be numeric. First
 * load fills the boxes from the stored record, rebuilds the player file list and applies the
 * validation rules. Saving writes the four fields back by id and returns to the list page. The
 * protected fields stand for the markup's server controls, matched by ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL.Ad;
using IxriZa.DAL;
using IxriZa.Entities.Ad;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    public class EditFrm : FrmControl
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox txt_AdName;
        protected TextBox txt_PicW;
        protected TextBox txt_PicH;
        protected DropDownList drp_ExeFile;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Field initializers run when the page object is built, so Adid is taken from the request
        /// before Page_Load runs.
        /// </summary>
        string Adid = System.Web.HttpContext.Current.Request.QueryString.Get("Adid");
        protected void Page_Load(object sender, EventArgs e)
        {

            OkBtn.Click += new EventHandler(OkBtn_Click);

            if (!IsPostBack)
            {
                GetPicPlayinfo();
            }
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            // Values follow the order of ParameName: name, height, width, file.
            string [] values ={txt_AdName.Text.Trim(), txt_PicH.Text.Trim(), txt_PicW.Text.Trim(),
                                 drp_ExeFile.SelectedValue };
            int id = Convert.ToInt32(Adid);
            string [] ParameName ={ "AdName","PicH","PicW","ExeFile"};
            PicPlay.PicPlay_Update(id, values, ParameName);
            Response.Redirect("index.aspx");
        }

        private void GetPicPlayinfo()
        {
            PicPlay_Ent picPlayEnt = PicPlay.Get_PicPlayInfo(Convert.ToInt32(Adid));
            this.txt_AdName.Text = picPlayEnt.AdName;
            this.txt_PicH.Text = picPlayEnt.PicH.ToString();
            this.txt_PicW.Text = picPlayEnt.PicW.ToString();
            // The file list must exist before the stored ExeFile is selected. If that file is no
            // longer in Scripts/PicPlay, FindByValue returns null and the placeholder stays
            // selected, since assigning an unknown value to SelectedValue would throw.
            GetExeFileList();
            if (this.drp_ExeFile.Items.FindByValue(picPlayEnt.ExeFile) != null)
                this.drp_ExeFile.SelectedValue = picPlayEnt.ExeFile;
            Set_Control();
        }

        private void Set_Control()
        {
            string[] CheckControl ={ "播放名称~!", "图片宽度~int!", "图片高度~int!" };
            Set_Control(CheckControl, new object[] { txt_AdName, txt_PicW, txt_PicH
                          
                          });
            txt_PicH.Attributes.Add("onkeydown", "IsDigit();");
            txt_PicW.Attributes.Add("onkeydown", "IsDigit();");
        }

        /// <summary>
        /// 遍历指定目录下的指定扩展名文件列表
        /// </summary>
        private void GetExeFileList()
        {
            string Path = SysRootUrl + "/Scripts/PicPlay";
            // Only files directly in the folder are listed; each name without its path becomes
            // both value and text.
            string[] fileList = System.IO.Directory.GetFiles(Server.MapPath(Path), "*.aspx");
            foreach (string file in fileList)
            {
                //获得文件名，不带路径  
                string fileName = System.IO.Path.GetFileName(file);
                ListItem Item = new ListItem();
                Item.Value = fileName;
                Item.Text = fileName;
                this.drp_ExeFile.Items.Add(Item);
            }
            this.drp_ExeFile.Items.Insert(0, new ListItem("请选择播放样式文件", "0"));
        }
    }
}
