/*
 * Reads a whole text file into a string, and works out the directory of the running assembly from
 * its location, returning null when no directory can be derived.
 */
using System;
using System.IO;
using System.Reflection;

namespace MideLix.Infrastructure.Data;

public class ReadFileHelper
{
    public static string ReadFile(string file)
    {
        var sr = File.ReadAllText(file);
        return sr;
    }

    public static string AssemblyDirectory
    {
        get
        {
            var codeBase = Assembly.GetExecutingAssembly().Location;
            var uri = new UriBuilder(new Uri(codeBase));
            if (uri.Path != null)
            {
                // Unescaping turns sequences such as %20 back into characters before the directory
                // is taken.
                var path = Uri.UnescapeDataString(uri.Path);
                var assemblyDirectory = Path.GetDirectoryName(path);
                if (assemblyDirectory != null)
                {
                    return assemblyDirectory;
                }
            }

            return null;

        }
    }
}
