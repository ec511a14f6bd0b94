// Stand-in for the Tesseract .NET wrapper (not served here): only the members that TemplateSegment calls.
// It hands on to Debian's Tesseract engine (libtesseract5) through its C API, with the tessdata folder
// and the language that the caller names.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Tesseract
{
    public enum EngineMode { Default = 3 } // tesseract's OEM_DEFAULT

    public class TesseractEngine : IDisposable
    {
        const string Library = "libtesseract.so.5";
        [DllImport(Library)] static extern IntPtr TessBaseAPICreate();
        [DllImport(Library)] static extern int TessBaseAPIInit2(IntPtr handle, string datapath, string language, int mode);
        [DllImport(Library)] static extern void TessBaseAPISetImage(IntPtr handle, byte[] pixels, int width, int height, int bytesPerPixel, int bytesPerLine);
        [DllImport(Library)] static extern void TessBaseAPISetSourceResolution(IntPtr handle, int ppi);
        [DllImport(Library)] static extern IntPtr TessBaseAPIGetUTF8Text(IntPtr handle);
        [DllImport(Library)] static extern void TessDeleteText(IntPtr text);
        [DllImport(Library)] static extern void TessBaseAPIDelete(IntPtr handle);

        IntPtr handle = TessBaseAPICreate();

        public TesseractEngine(string datapath, string language, EngineMode engineMode)
        {
            if (TessBaseAPIInit2(handle, datapath, language, (int)engineMode) != 0)
            {
                Dispose();
                // A failed initialisation throws InvalidOperationException in this stub, unlike
                // the Tesseract wrapper, which throws its own TesseractException.
                throw new InvalidOperationException("Failed to initialise tesseract engine for '" + language + "' from '" + datapath + "'.");
            }
        }

        // The image goes to the engine as 8-bit grey.
        public Page Process(Bitmap image)
        {
            byte[] grey = new byte[image.Width * image.Height];
            using (Bitmap argb = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData data = argb.LockBits(new Rectangle(0, 0, argb.Width, argb.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] pixels = new int[argb.Width * argb.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                argb.UnlockBits(data);
                for (int i = 0; i < pixels.Length; i++)
                {
                    Color c = Color.FromArgb(pixels[i]);
                    grey[i] = (byte)((c.R * 299 + c.G * 587 + c.B * 114) / 1000);
                }
            }
            TessBaseAPISetImage(handle, grey, image.Width, image.Height, 1, image.Width);
            TessBaseAPISetSourceResolution(handle, 300);
            IntPtr text = TessBaseAPIGetUTF8Text(handle);
            Page page = new Page(Marshal.PtrToStringAnsi(text));
            TessDeleteText(text);
            return page;
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
            {
                TessBaseAPIDelete(handle);
                handle = IntPtr.Zero;
            }
        }
    }

    public class Page : IDisposable
    {
        readonly string text;

        internal Page(string text)
        {
            this.text = text;
        }

        public string GetText()
        {
            return text;
        }

        /// <summary>
        /// Disposing a Page does nothing in this stub, unlike the Tesseract wrapper, where the page
        /// must be disposed before the engine will process another image; here Process can run
        /// again without it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
