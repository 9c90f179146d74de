/*
 * Generates a four-digit numeric code, stores it in session under "WebCode", and returns it as a
 * PNG image with red text on white and random noise pixels. The text is first measured on a small
 * scratch bitmap. It is then drawn onto a bitmap of that measured size plus padding.
 */
using System;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;


namespace SyleLor.Plus
{
    public partial class ViteCode : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Random Random1 = new Random();
            // Random.Next returns its lower bound when both bounds are equal, so n is always 4.
            int n = Random1.Next(4, 4);
            char[] cc = "0123456789".ToCharArray();

            StringBuilder sb = new StringBuilder();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buf = new byte[1];
                for (int i = 0; i < n; i++)
                {
                    // Bytes 250 to 255 are rejected so the accepted range 0 to 249 splits evenly
                    // across the ten digits; for example byte 137 gives 137 % 10 = 7.
                    do { rng.GetBytes(buf); } while (buf[0] >= 250);
                    sb.Append(cc[buf[0] % cc.Length]);
                }
            }
            string strCode = sb.ToString();
            Session["WebCode"] = strCode;

            Size size = Size.Empty;
            Font font = new Font("Arial", 14);
            using (Bitmap MyBitmap = new Bitmap(10, 10))
            {
                using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
                {
                    // The 10x10 bitmap only supplies a Graphics object for measuring; 4 pixels are
                    // added to width and height as a margin.
                    SizeF sF = MyGraphics.MeasureString(strCode, font, 10000);
                    size.Width = (int)sF.Width + 4;
                    size.Height = (int)sF.Height + 4;
                }
            }

            using (Bitmap MyBitmap = new Bitmap(size.Width, size.Height))
            {
                using (Graphics MyGraphics = Graphics.FromImage(MyBitmap))
                {
                    MyGraphics.Clear(Color.White);
                    using (StringFormat sFormat = new StringFormat())
                    {
                        sFormat.Alignment = StringAlignment.Near;
                        sFormat.LineAlignment = StringAlignment.Center;
                        sFormat.FormatFlags = StringFormatFlags.NoWrap;
                        MyGraphics.DrawString(strCode, font, Brushes.Red, new RectangleF(0, 0, size.Width, size.Height), sFormat);
                    }
                }
                /*1.2 图片噪点*/
                int NoisePixels = size.Width * size.Height * 10 / 100;
                // The noise count is 10% of the pixel area with integer division; for example a
                // 50x24 image gives 1200 * 10 / 100 = 120 pixels. The same pixel may be picked
                // more than once.
                for (int i = 0; i < NoisePixels; i++)
                {
                    //图片中随机10%的象素为噪点.噪点是随机
                    //生成的.
                    int x = Random1.Next(size.Width);
                    int y = Random1.Next(size.Height);
                    // Next(255) yields 0 to 254 for each colour channel.
                    int Red = Random1.Next(255);
                    int Green = Random1.Next(255);
                    int Blue = Random1.Next(255);
                    Color RandomColor = Color.FromArgb(Red, Green, Blue);
                    MyBitmap.SetPixel(x, y, RandomColor);
                }
                /*1.2 图片噪点结束*/
                using (MemoryStream stream = new MemoryStream())
                {
                    MyBitmap.Save(stream, ImageFormat.Png);
                    Response.ContentType = "image/png";
                    stream.WriteTo(Response.OutputStream);
                    stream.Close();

                }
            }

            font.Dispose();
        }




    }
}
