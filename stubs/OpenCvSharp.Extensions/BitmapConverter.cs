// Stand-in for OpenCvSharp4.Extensions (not served here): only the two conversions that Form1 calls.
// It hands on to OpenCvSharp's own BMP encoder and decoder and to GDI+, so pixels cross both ways.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat mat)
        {
            return new Bitmap(new MemoryStream(mat.ImEncode(".bmp")));
        }

        public static Mat ToMat(this Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            using (Bitmap colour = new Bitmap(bitmap)) // libgdiplus writes a grey (8bpp indexed) BMP short of its pixels
            {
                colour.Save(stream, ImageFormat.Bmp);
                // Always gives three channels here, unlike OpenCvSharp's ToMat, which keeps four
                // for 32bpp ARGB.
                return Cv2.ImDecode(stream.ToArray(), ImreadModes.Color);
            }
        }
    }
}
