/*
 * Helpers for a per-server local data folder path: a check for invalid path characters, a default
 * folder under the application data directory, and re-pointing an existing path when a server is
 * renamed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Garletor.Desktop.Studio.Common
{
    class LocalDataFolder
    {
        public static bool IsValidLocalDataFolder(string localDataFolder)
        {
            return localDataFolder.IndexOfAny(Path.GetInvalidPathChars()) == -1;
        }

        public static string GetDefaultLocalDataFolder(string serverName)
        {
            return Path.Combine(AppUtil.DataDirectory, serverName);
        }

        public static string UpdateLocalDataFolder(string localDataFolder, string oldServerName, string newServerName)
        {
            string dataFolder = localDataFolder;
            // Example: "D:\Data\Alpha\" with old name "Alpha" and new name "Beta" loses the
            // trailing separator, matches the old name and becomes "D:\Data\Beta". A path that
            // does not end in the old name gets the new name appended.
            if (dataFolder.EndsWith("/") || dataFolder.EndsWith("\\"))
            {
                dataFolder = dataFolder.Substring(0, dataFolder.Length - 1);
            }


            if (dataFolder.EndsWith(oldServerName))
            {
                dataFolder = Path.Combine(dataFolder.Substring(0, dataFolder.Length - oldServerName.Length), newServerName);
            }
            else
            {
                dataFolder = Path.Combine(dataFolder, newServerName);
            }

            return dataFolder;
        }
    }
}
