/*
 * Wraps a string in % signs and upper-cases it: "abc" becomes "%ABC%", and null gives "%%".
 */
using System;

namespace MobileService.Model.Entity
{
    public static class FbParameterExtensions
    {
        public static string ToLikeFilter(this string filter) =>
            $"%{filter}%"
                .ToUpper();
    }
}
