/*
 * Holds the fixed list of database API versions the service accepts, as major.minor pairs. It
 * offers an exact-match lookup and a comma-separated text form, which the diagnostics page shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melvitia.DataLinkCommon
{
    public struct Version
    {
        public int Major;
        public int Minor;
    }

    class DbApiVersions
    {
        public static readonly List<Version> SUPP_DB_VERS = new List<Version>()
        {
            new Version() { Major = 12, Minor = 0 },
            new Version() { Major = 13, Minor = 0 },
            new Version() { Major = 14, Minor = 0 },
            new Version() { Major = 15, Minor = 0 },
            new Version() { Major = 16, Minor = 0 },
            new Version() { Major = 16, Minor = 1 },
            new Version() { Major = 17, Minor = 0 },
            new Version() { Major = 18, Minor = 0 },
            new Version() { Major = 19, Minor = 0 },
            new Version() { Major = 20, Minor = 0 },
            new Version() { Major = 20, Minor = 1 },
            new Version() { Major = 20, Minor = 2 },
            new Version() { Major = 21, Minor = 0 },
            new Version() { Major = 21, Minor = 1 },
            new Version() { Major = 22, Minor = 0 },
        };

        public static bool IsVerSupported(int Major, int Minor)
        {
            // Both parts must match the same entry by a linear scan. For example, (20, 1) is
            // accepted, while (20, 3) and (23, 0) are not.
            return SUPP_DB_VERS.Any(v => v.Major == Major && v.Minor == Minor);
        }

        public static string GetSuppVersStr()
        {
            StringBuilder sb = new StringBuilder();
            // The first entry gets no leading separator, so the result reads "12.0, 13.0, ...,
            // 22.0". An empty list would give an empty string.
            bool first = true;
            foreach (Version v in SUPP_DB_VERS)
            {
                if (first)
                {
                    sb.Append(string.Format("{0}.{1}", v.Major, v.Minor));
                    first = false;
                }
                else
                {
                    sb.Append(string.Format(", {0}.{1}", v.Major, v.Minor));
                }
            }
            return sb.ToString();
        }
    }
}
