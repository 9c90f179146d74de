/*
 * Manages the pictures of one picture-play ad, chosen by the Adid query value. Users can add a
 * picture while the ad has fewer than six. They can change titles and sort numbers for the rows
 * they tick, and delete a picture through a repeater command. Every action rebinds RepMain from
 * PicPlay.Get_PicPlay_PicList, so the grid shows the stored state after each change.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    using IxriZa.Collection.Ad;
    using IxriZa.DAL.Ad;
    using IxriZa.WebPage;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class PicList : FrmControl
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Literal Literal1;
        protected Repeater RepMain;
        protected Button btn_Sort;
        protected TextBox txt_adtitle;
        protected TextBox txt_PicPath;
        protected TextBox txt_LinkUrl;
        protected TextBox txt_SortNo;
        protected Button Okbtn;
        protected UpdateProgress UpdateProgress1;
        /// <summary>
        /// Read once, when the page is built. Most methods convert it with Convert.ToInt32, but the
        /// insert passes the raw string as the AdID value.
        /// </summary>
        private string Adid = HttpContext.Current.Request.QueryString.Get("Adid");

        protected void Page_Load(object sender, EventArgs e)
        {
            Okbtn.Click += new EventHandler(this.Okbtn_Click);
            btn_Sort.Click += new EventHandler(this.btn_Sort_Click);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(this.RepMain_ItemCommand);
            if (!base.IsPostBack)
            {
                this.Set_Control();
                this.RepMain_Bind();
            }
        }

        private void btn_Sort_Click(object sender, EventArgs e)
        {
            // If no box is ticked, "chxbox" is missing and nothing is updated. Each ticked id
            // updates its own posted title and sort inputs.
            foreach (string id in (base.Request.Form.Get("chxbox") ?? "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each row's inputs carry the picture id as a suffix, so id 12 reads
                // "txt_AdTitle_12" and "txt_SortNo_12".
                string title = base.Request.Form.Get("txt_AdTitle_" + id);
                string sortNo = base.Request.Form.Get("txt_SortNo_" + id);
                // The value order must match the column list passed with it: title goes to
                // AdTitle, sort number to SortNo.
                string[] txts = new string[] { title, sortNo };
                PicPlay.Pic_Update(Convert.ToInt32(id), txts, new string[] { "AdTitle", "SortNo" });
            }
            this.RepMain_Bind();
        }

        /// <summary>
        /// The operation code comes in CommandArgument and the picture id in CommandName. Only code
        /// 0 (delete) does anything; any other code just rebinds.
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int operate = Convert.ToInt32(e.CommandArgument.ToString());
            int picId = Convert.ToInt32(e.CommandName);
            switch (operate)
            {
                case 0:
                    PicPlay.PicPlayList_Delete(picId);
                    break;
            }
            this.RepMain_Bind();
        }

        /// <summary>
        /// The count is checked before inserting. With 6 or more pictures already stored, the
        /// exception stops the handler, so nothing is inserted and the grid is not rebound.
        /// </summary>
        private void Okbtn_Click(object sender, EventArgs e)
        {
            PicCollection ps = PicPlay.Get_PicPlay_PicList(Convert.ToInt32(this.Adid));
            if (ps.Count >= 6)
            {
                throw new Exception("图片播放最多6张图片,不能增加了！");
            }
            string picPath = this.txt_PicPath.Text.Trim();
            // Values line up by position with the five column names on the next line.
            string[] txts = new string[] { this.txt_adtitle.Text.Trim(), picPath, this.txt_LinkUrl.Text.Trim(), this.txt_SortNo.Text.Trim(), this.Adid };
            PicPlay.Pic_Insert(txts, new string[] { "AdTitle", "PicPath", "LinkUrl", "SortNo", "AdID" });
            this.RepMain_Bind();
        }

        private void RepMain_Bind()
        {
            PicCollection ps = PicPlay.Get_PicPlay_PicList(Convert.ToInt32(this.Adid));
            RepMain.DataSource = ps;
            RepMain.DataBind();
        }

        /// <summary>
        /// Base Set_Control pairs the three field specs with the three text boxes by position;
        /// txt_LinkUrl is not among them. The ad's name is shown in Literal1.
        /// </summary>
        private void Set_Control()
        {
            string[] fields = new string[] { "标题名称~!", "上传图片~!", "排序~int!" };
            object[] controls = new object[] { this.txt_adtitle, this.txt_PicPath, this.txt_SortNo };
            base.Set_Control(fields, controls);
            this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            this.Literal1.Text = PicPlay.Get_PicPlayInfo(Convert.ToInt32(this.Adid)).AdName;
            this.txt_PicPath.Enabled = false;
        }
    }
}
