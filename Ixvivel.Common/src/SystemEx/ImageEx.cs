using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Ixvivel.Common.SystemEx
{
    /// <summary>
    /// Image resizing and conversion to and from bytes
    /// </summary>
    public static class ImageEx
    {
        /// <summary>
        /// Draws an image on a new width x height picture filled with background.
        /// </summary>
        /// <param name="keepAspectRatio">Scale without distortion; the rest shows background</param>
        /// <param name="horizontalAlign">Where a narrower image sits: 0 left, 1 centre, 2 right</param>
        /// <param name="verticalAlign">Where a lower image sits: 0 top, 1 centre, 2 bottom</param>
        public static Image ResizePic(Image image, int width, int height, bool keepAspectRatio, Color background, int horizontalAlign, int verticalAlign)
        {
            int newWidth = width, newHeight = height;
            if (keepAspectRatio)
            {
                float scale = System.Math.Min((float)width / image.Width, (float)height / image.Height);
                newWidth = (int)(image.Width * scale);
                newHeight = (int)(image.Height * scale);
            }

            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(result))
            {
                g.Clear(background);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, (width - newWidth) * horizontalAlign / 2, (height - newHeight) * verticalAlign / 2, newWidth, newHeight);
            }
            return result;
        }

        /// <summary>
        /// The image as PNG bytes
        /// </summary>
        public static byte[] ImageToByteArray(this Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public static Image ByteArrayToImage(this byte[] bytes)
        {
            // The stream stays open: GDI+ reads an image's data from it for as long as the image
            // lives.
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
