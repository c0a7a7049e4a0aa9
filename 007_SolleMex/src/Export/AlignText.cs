/*
 * Names the two sides, left or right, that text can be aligned to.
 */
namespace SolleMex.Export
{
    public enum AlignText
    {
        Left,
        Right
    }
}
