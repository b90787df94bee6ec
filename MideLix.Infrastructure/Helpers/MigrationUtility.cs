/*
 * Loads an SQL script by file name from Data/SQLScripts under the running assembly's directory.
 */
using System.IO;

namespace MideLix.Infrastructure.Helpers;

using Data;

public class MigrationUtility{

        
        public static string ReadSql(string sqlFileName)
        {
            return File.ReadAllText(Path.Combine(ReadFileHelper.AssemblyDirectory, "Data", "SQLScripts", sqlFileName));
        }


    }
