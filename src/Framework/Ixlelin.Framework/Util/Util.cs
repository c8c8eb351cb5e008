/*
 * Emptiness checks: a string is empty when null or zero-length, and a decimal when it equals zero.
 */
using System;

namespace Ixlelin.Framework.Util
{
    public class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return string.IsNullOrEmpty(cValue);
        }

        public static bool IsNullOrEmpty(decimal dValue)
        {
            return dValue == 0;
        }
    }
}
