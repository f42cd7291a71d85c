/*
 * Finds the directory of the executing assembly by unescaping its CodeBase URI path and turning
 * forward slashes into backslashes.
 */
using System;
using System.IO;

namespace WebMoneyPayManClient
{
    public class Utils
    {
        public static string GetAssemblyDirectory()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            if(path.Contains("/"))
            {
                path = path.Replace("/", "\\");
            }
            return Path.GetDirectoryName(path);
        }
    }
}
