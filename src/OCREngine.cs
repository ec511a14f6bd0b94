/*
 * Defines three named constants, AZURE, IRON and TESSERACT, valued zero to two by default.
 */
namespace WindowsFormsApp1
{
    public enum OCREngine
    {
        AZURE,
        IRON,
        TESSERACT
    }
}
