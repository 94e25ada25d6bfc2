/*
 * Decodes base64 image text from the server into a Bitmap and scales any Bitmap to a given size.
 * The two are independent static helpers that a caller can chain.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace PelmeZo.Client
{
    /// <summary>
    /// 应用图标：服务器传来的base64图片
    /// </summary>
    public static class AppIcon
    {
        public static Bitmap Base64StringToBitmap(string base64)
        {
            // The stream stays open because a Bitmap made from a stream needs that stream for as
            // long as the Bitmap lives.
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(base64));
            return new Bitmap(ms);
        }

        public static Bitmap ResizeImage(Bitmap bmp, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, width, height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
            }
            return result;
        }
    }
}
