/*
 * Declares an enum with two members, Iya and Tidak.
 */
namespace CymeNo.Helper
{
    public enum TextRupiah
    {
        Iya,
        Tidak,
    }
}
