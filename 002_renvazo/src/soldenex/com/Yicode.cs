using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace soldenex.com
{
	public class Yicode
	{
        private Soldenex Yi = new Soldenex();
        public Yicode()
        {
        }
        internal void GetCode()
        {
            string s = "1,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,L,M,N,P,Q,R,S,T,U,V,W,X,Y,Z";
            string[] codearr = s.Split(',');
            string rndstr = "";
            System.Security.Cryptography.RandomNumberGenerator myrnd = System.Security.Cryptography.RandomNumberGenerator.Create();
            byte[] rndbytes = new byte[4];
            int i;
            for (i = 0; i < 5; i++)
            {
                myrnd.GetBytes(rndbytes);
                // Four random bytes become an unsigned integer, and taking it modulo 33 gives an
                // index from 0 to 32, which matches the alphabet's length.
                rndstr += codearr[(int)(BitConverter.ToUInt32(rndbytes, 0) % 33)];
            }
            System.Web.HttpContext.Current.Session["code"] = rndstr;
            CreateImage(rndstr);
        }
        internal void CreateImage(string RandomCode)
        {
            int imgstatus = 0;
            System.Drawing.Image image;
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(58, 20);
            try
            {
                // The background path is relative to the current request; if the file cannot be
                // loaded, the text is drawn on the bare bitmap.
                image = System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("../skins/" + Yi.GetSkin() + "/images/code_bg.gif"));
            }
            catch
            {
                image = null;
                imgstatus = 1;
            }
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            System.Drawing.Font font = new System.Drawing.Font("Verdana", 9, System.Drawing.FontStyle.Bold);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            if (imgstatus == 0)
            {
                graphics.DrawImage(image, 0, 0, 58, 20);
                image.Dispose();
            }
            // The code is drawn in white bold Verdana at offset 3,3.
            graphics.DrawString(RandomCode, font, brush, 3, 3);
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            // ClearContent discards anything already buffered, so the response carries only the
            // JPEG bytes.
            System.Web.HttpContext.Current.Response.ClearContent();
            System.Web.HttpContext.Current.Response.ContentType = "image/Jpeg";
            System.Web.HttpContext.Current.Response.BinaryWrite(stream.ToArray());
            graphics.Dispose();
            bitmap.Dispose();
            font.Dispose();
            brush.Dispose();
        }
    }
}
