/*
 * EnumxValues has DiskonRp at 0, DiskonPersen at 1 and None at 2, so its default is DiskonRp.
 */
namespace KasirCafe.Helper
{
    public enum EnumxValues
    {
        DiskonRp = 0,
        DiskonPersen = 1,
        None = 2,
    }
}
