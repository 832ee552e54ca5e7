using System;

namespace MobileService.Helper
{
    public class ImageHelper
    {
        // A picture sent as base64 text, as bytes for a BLOB column.
        public static byte[] String64ToByte(string base64)
        {
            return Convert.FromBase64String(base64);
        }
    }
}
