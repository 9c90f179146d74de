/*
 * Serves a captcha-style PNG. It draws a four-digit code from a cryptographic random source and
 * stores the code in Session["Code"]. It then draws the code in red on a white image and scatters
 * randomly coloured pixels over it. The code is measured on a throwaway bitmap first, so the real
 * image fits the text with a small margin. The encoded bytes are written straight to the response
 * with an image/png content type.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SyleLor.SyleLor_Manager.Module.Code
{
    public partial class ViteCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //产生短格式的随机数字Sting ShortPswd
            Random newRandom = new Random();
            //任意随机4-4位
            int IntLength = newRandom.Next(4, 4);
            //定义需要参加随机的内容
            char[] strArray = "0123456789".ToCharArray();
            //创建一个StringBuilder对象存储密码
            System.Text.StringBuilder newRandomNumber = new System.Text.StringBuilder();
            //途中分析，算法可知循环n次计算机就会生存n位字符串
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] rndByte = new byte[1];
                for (int i = 0; i < IntLength; i++)
                {
                    rng.GetBytes(rndByte);
                    // Each one-byte sample (0–255) is taken modulo 10 to pick a digit.
                    newRandomNumber.Append(strArray[rndByte[0] % strArray.Length]);
                }
            }

            string strCodeTmp = newRandomNumber.ToString();
            //图片上产生的数字图片这是session的方法
            Session["Code"] = strCodeTmp;
            System.Drawing.Size imgSize = System.Drawing.Size.Empty;
            System.Drawing.Font font = new System.Drawing.Font("Arial", 14);
            //建议产生的Bitmap对象
            using (System.Drawing.Bitmap map = new System.Drawing.Bitmap(10, 10))
            {
                using (System.Drawing.Graphics gg = System.Drawing.Graphics.FromImage(map))
                {
                    // The 10×10 bitmap only supplies a Graphics context for measuring. A layout
                    // width of 10000 keeps the four digits on one line.
                    System.Drawing.SizeF sizef = gg.MeasureString(strCodeTmp, font, 10000);

                    // The measured size is truncated and padded by 4 pixels; for example, 40.7 ×
                    // 21.3 gives a 44 × 25 image.
                    imgSize.Width = (int)sizef.Width + 4;
                    imgSize.Height = (int)sizef.Height + 4;

                }
            }
            //根据字符串计算出图片的大小
            using (System.Drawing.Bitmap map = new System.Drawing.Bitmap(imgSize.Width, imgSize.Height))
            {
                using (System.Drawing.Graphics gh = System.Drawing.Graphics.FromImage(map))
                {
                    //清除图片上背景色
                    gh.Clear(System.Drawing.Color.White);
                    using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                    {
                        format.Alignment = System.Drawing.StringAlignment.Near;
                        format.LineAlignment = System.Drawing.StringAlignment.Center;
                        format.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;

                        //画出文字
                        gh.DrawString(strCodeTmp, font, System.Drawing.Brushes.Red, new System.Drawing.RectangleF(0, 0, imgSize.Width, imgSize.Height), format);
                    }
                }
                // 在画好的文字上画出噪点。
                int rndPixel = imgSize.Width * imgSize.Height * 10 / 100;// 噪点数
                // A 44 × 25 image gets 1100 × 10 / 100 = 110 noise pixels. Positions can repeat,
                // so fewer distinct pixels may change.
                for (int i = 0; i < rndPixel; i++)
                {
                    int x = newRandom.Next(imgSize.Width);
                    int y = newRandom.Next(imgSize.Height);

                    // 每次使用不同的颜色
                    int r = newRandom.Next(255);
                    int g = newRandom.Next(255);
                    int b = newRandom.Next(255);
                    // Each channel comes from Next(255), so its value lies in 0–254.
                    System.Drawing.Color c = System.Drawing.Color.FromArgb(r, g, b);

                    // The noise is set after the Graphics is disposed, so it lands on top of the
                    // drawn text.
                    map.SetPixel(x, y, c);// 画一个噪点
                }

                //画完之后生成图片
                System.IO.MemoryStream im = new System.IO.MemoryStream();
                map.Save(im, System.Drawing.Imaging.ImageFormat.Png);
                Response.ContentType = "image/png";
                im.WriteTo(Response.OutputStream);
                im.Close();
            }
            // The font lives outside the using blocks, so it is disposed here, after both
            // measuring and drawing are done.
            font.Dispose();
        }
    }
}
