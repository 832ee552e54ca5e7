using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace KasirCafe.Helper
{
   public static class ImageHelper
   {
      /// <summary>
      /// Encodes as BMP in base64, so output is large. A null image or the placeholder resource
      /// gives an empty string. The placeholder is recognised by the marker in its Tag, since a
      /// property read may return a new instance each time.
      /// </summary>
      public static string ImageToString(this Image image)
      {
         if (image == null) return string.Empty;
         if (image.Tag == PlaceholderTag) return string.Empty;
         MemoryStream ms = new MemoryStream();
         image.Save(ms, ImageFormat.Bmp);
         byte[] imageBytes = ms.ToArray();
         return Convert.ToBase64String(imageBytes);
      }

      private static readonly object PlaceholderTag = new object();

      public static Image StringToImage(this string base64String)
      {
          // Empty input maps back to the placeholder, mirroring ImageToString. Image.FromStream
          // needs the stream left open, so it is not disposed.
          if (string.IsNullOrWhiteSpace(base64String))
          {
             Image placeholder = Properties.Resources.no_camera_100;
             placeholder.Tag = PlaceholderTag;
             return placeholder;
          }
         byte[] bytes = Convert.FromBase64String(base64String);
         MemoryStream ms = new MemoryStream(bytes);
         return Image.FromStream(ms);
      }


      /// <summary>
      /// 5242880 bytes is 5 MiB.
      /// </summary>
      public static int FileMaxSize { get; set; } = 5242880;

        public static bool IsValid(string file)
        {
            // The file length is read before the null check, so a null path throws there.
            float len = new FileInfo(file).Length;
            bool ret = true;
            int x = FileMaxSize;
            if (file != null)
            {
                float y = len;
                ret = (y <= x);
            }

            return ret;
        }

        /// <summary>
        /// With preserveAspectRatio the smaller scale factor wins so the result fits inside size,
        /// for example 400x200 into 100x100 gives a factor of 0.25 and a result of 100x50.
        /// </summary>
        public static Image ResizeImage(Image image, Size size, bool preserveAspectRatio = true)
        {
            int newWidth;
            int newHeight;
            if (preserveAspectRatio)
            {
                int originalWidth = image.Width;
                int originalHeight = image.Height;
                float percentWidth = (float)size.Width / (float)originalWidth;
                float percentHeight = (float)size.Height / (float)originalHeight;
                float percent = percentHeight < percentWidth ? percentHeight : percentWidth;
                newWidth = (int)(originalWidth * percent);
                newHeight = (int)(originalHeight * percent);
            }
            else
            {
                newWidth = size.Width;
                newHeight = size.Height;
            }
            Image newImage = new Bitmap(newWidth, newHeight);
            using (Graphics graphicsHandle = Graphics.FromImage(newImage))
            {
                graphicsHandle.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphicsHandle.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return newImage;
        }

        /// <summary>
        /// Builds a 192x192 PNG with uppercase initials on a random background. firstName must be
        /// non-empty. An empty lastName gives a single initial.
        /// </summary>
        public static MemoryStream GenerateCircle(string firstName, string lastName)
        {
            string initialSecond = lastName == string.Empty ? string.Empty : lastName[0].ToString();
            string initials = $"{firstName[0]}{initialSecond}".ToUpper();

            Random random = new Random();
            int colour = random.Next(0x1000000);
            // The value stays at or below 0xFFFFFF, so the hex text has 6 digits and FromHtml
            // reads it without an alpha part.
            string randomColour = string.Format("#{0:X6}", colour);

            Bitmap bitmap = new Bitmap(192, 192);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            Font font = new Font("Trebuchet MS", 72, FontStyle.Bold, GraphicsUnit.Pixel);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.Transparent);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            using (Brush brush = new SolidBrush(ColorTranslator.FromHtml(randomColour)))
            {
                // The rectangle is larger than the bitmap and is clipped to it, filling the whole
                // 192x192 canvas.
                graphics.FillRectangle(brush, new Rectangle(0, 0, 1226, 1184));
            }

            // Text is centred near the middle of the 192px canvas.
            using (Brush textBrush = new SolidBrush(Color.WhiteSmoke))
                graphics.DrawString(initials, font, textBrush, 95, 100, stringFormat);
            graphics.Flush();
            var stream = new MemoryStream();
            bitmap.Save(stream, ImageFormat.Png);
            graphics.Dispose();
            font.Dispose();
            stringFormat.Dispose();
            bitmap.Dispose();
            return stream;
        }

        public static Bitmap MakeBlackAndWhite(Bitmap original)
        {
            //create a blank bitmap the same size as original
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            Graphics g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            ColorMatrix colorMatrix = new ColorMatrix(
               new float[][]
               {
            new float[] {.3f, .3f, .3f, 0, 0},
            new float[] {.59f, .59f, .59f, 0, 0},
            new float[] {.11f, .11f, .11f, 0, 0},
            new float[] {0, 0, 0, 1, 0},
            new float[] {0, 0, 0, 0, 1}
               });

            //create some image attributes
            ImageAttributes attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);
            // With a threshold set, each channel goes to fully on or fully off after the gray
            // conversion, so the output is pure black and white rather than grayscale.
            attributes.SetThreshold(0.6f); // Change this threshold as needed
                                           //draw the original image on the new image
                                           //using the grayscale color matrix

            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            return newBitmap;
        }
    }
}
