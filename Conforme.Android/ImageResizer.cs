/*
 * Decodes encoded image bytes into an Android bitmap, scales it to the requested size and
 * re-encodes it as PNG. The async wrapper runs the synchronous Android path and hands back its
 * result.
 */
using Android.Graphics;
using System.Threading.Tasks;
using System.IO;

namespace Conforme.ViewModels
{
    public static class ImageResizer
    {
        public static async Task<byte[]> ResizeImage(byte[] imageData, float width, float height)
        {
            return ResizeImageAndroid(imageData, width, height);
        }

        /// <summary>
        /// Width and height are cast to int, so 700.9 becomes 700. The aspect ratio is not
        /// preserved, and the final false argument asks for no bilinear filtering.
        /// </summary>
        public static byte[] ResizeImageAndroid(byte[] imageData, float width, float height)
        {
            // Load the bitmap
            using (Bitmap originalImage = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length))
            using (Bitmap resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int)width, (int)height, false))
            using (MemoryStream ms = new MemoryStream())
            {
                // PNG is lossless, so Android ignores the quality value of 100 for this format.
                resizedImage.Compress(Bitmap.CompressFormat.Png, 100, ms);

                return ms.ToArray();
            }
        }
    }
}
