/*
 * Writes debug and error lines to standard error, prefixed with a level and the file name the
 * caller passes. Debug lines appear only while the shared IXLELIN_DEBUG_LOG flag is true. Errors
 * are always written, and exceptions are written as their full ToString text.
 */
using System;

namespace Ixlelin.Framework.Util
{
    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFileName, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine("DEBUG " + cFileName + ": " + cText);
            }
        }

        public static void Error(string cFileName, string cText)
        {
            Console.Error.WriteLine("ERROR " + cFileName + ": " + cText);
        }

        public static void Error(string cFileName, Exception objException)
        {
            Error(cFileName, objException.ToString());
        }
    }
}
