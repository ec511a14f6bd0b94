// Stand-in for IronOCR (not served here): only the member that TemplateSegment calls.
// It hands on to the Tesseract stand-in, with the same tessdata folder and language as the program's.
using System.Drawing;
using Tesseract;

namespace IronOcr
{
    public class AutoOcr
    {
        public string Read(Bitmap image)
        {
            using (TesseractEngine engine = new TesseractEngine("tessdata", "eng", EngineMode.Default))
            using (Page page = engine.Process(image))
            {
                return page.GetText();
            }
        }
    }
}
