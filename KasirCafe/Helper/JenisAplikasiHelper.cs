/*
 * Turns stored application identifiers into enum values: GetJenisAplikasi maps a full
 * four-character ID to a product-and-edition member, and GetVersiAplikasi looks only at the first
 * character to pick the product line. The two methods share the numbering in the cases, where the
 * leading digit picks the line and the last digit picks Standar, Profesional or Ultimate. For
 * example, 6002 yields CafeProfesional from the first method and Cafe from the second.
 */
namespace KasirCafe.Helper
{
    public class JenisAplikasiHelper
    {
        public static EnumJenisAplikasi GetJenisAplikasi(string JenisAppID)
        {
            switch (JenisAppID)
            {
                case "0001":
                    return EnumJenisAplikasi.TrialStandar;
                case "0002":
                    return EnumJenisAplikasi.TrialProfesional;
                case "0003":
                    return EnumJenisAplikasi.TrialUltimate;

                case "6001":
                    return EnumJenisAplikasi.CafeStandar;
                case "6002":
                    return EnumJenisAplikasi.CafeProfesional;
                case "6003":
                    return EnumJenisAplikasi.CafeUltimate;

                case "7001":
                    return EnumJenisAplikasi.TokoStandar;
                case "7002":
                    return EnumJenisAplikasi.TokoProfesional;
                case "7003":
                    return EnumJenisAplikasi.TokoUltimate;

                case "8001":
                    return EnumJenisAplikasi.ApotekStandar;
                case "8002":
                    return EnumJenisAplikasi.ApotekProfesional;
                case "8003":
                    return EnumJenisAplikasi.ApotekUltimate;

                case "9001":
                    return EnumJenisAplikasi.TokoEmasStandar;
                case "9002":
                    return EnumJenisAplikasi.TokoEmasProfesional;
                case "9003":
                    return EnumJenisAplikasi.TokoEmasUltimate;

                case "1001":
                    return EnumJenisAplikasi.PoultryStandar;
                case "1002":
                    return EnumJenisAplikasi.PoultryProfesional;
                case "1003":
                    return EnumJenisAplikasi.PoultryUltimate;

                case "2001":
                    return EnumJenisAplikasi.PetShopStandar;
                case "2002":
                    return EnumJenisAplikasi.PetShopProfesional;
                case "2003":
                    return EnumJenisAplikasi.PetShopUltimate;

                // Any ID not listed, including null, falls back to TrialStandar rather than
                // throwing.
                default:
                    return EnumJenisAplikasi.TrialStandar;
            }
        }

        public static EnumVersiAplikasi GetVersiAplikasi(string VersiID)
        {
            // Substring(0, 1) throws on an empty string, and a null VersiID raises
            // NullReferenceException, so the argument needs at least one character.
            switch (VersiID.Substring(0, 1))
            {
                case "6":
                    return EnumVersiAplikasi.Cafe;
                case "7":
                    return EnumVersiAplikasi.Toko;
                case "8":
                    return EnumVersiAplikasi.Apotek;
                case "9":
                    return EnumVersiAplikasi.TokoEmas;
                case "1":
                    return EnumVersiAplikasi.Poultry;
                case "2":
                    return EnumVersiAplikasi.PetShop;
                // Trial IDs start with 0, which has no case here, so for example 0002 resolves to
                // Toko through this default.
                default:
                    return EnumVersiAplikasi.Toko;
            }
        }
    }
}
