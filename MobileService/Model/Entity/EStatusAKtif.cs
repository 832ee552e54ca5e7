/*
 * NonAktif is 0 and Aktif is 1, so an unset value reads as NonAktif.
 */
namespace MobileService.Model.Entity
{
    public enum EStatusAKtif
    {
        NonAktif,

        Aktif
    }
   
}
