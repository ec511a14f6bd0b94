/*
 * Defines four named constants, HEADER through OTHER, valued zero to three by default.
 */
namespace WindowsFormsApp1
{
    public enum SegmentType
    {
        HEADER,
        FOOTER,
        CONTENT,
        OTHER
    }
}
