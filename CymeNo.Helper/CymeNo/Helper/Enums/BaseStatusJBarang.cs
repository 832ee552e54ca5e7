/*
 * None is 0 and is the default value. Barang is 1, Jasa to Paket follow as 2 to 5, and Muser is
 * -1.
 */
namespace CymeNo.Helper.Enums
{
	public enum BaseStatusJBarang
	{
		Barang = 1,
		Jasa,
		Menu,
		Rakitan,
		Paket,
        None = 0,
        Muser = -1
	}
}
