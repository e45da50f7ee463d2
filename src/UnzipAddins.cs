using System;
using System.IO;
using System.IO.Compression;

namespace QuickMapping
{
    /// <summary>
    /// Unpacks the add-in package into a folder, so that Mix finds its settings file there.
    /// </summary>
    public class UnzipAddins
    {
        /// <summary>
        /// Extracts every entry of zipFile under folder, replacing files already there. A failure
        /// returns false with its reason in message.
        /// </summary>
        public bool UnZipFile(string zipFile, string folder, out string message)
        {
            message = "";
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(zipFile))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.Combine(folder, entry.FullName);
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        entry.ExtractToFile(target, true);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                message = e.Message;
                return false;
            }
        }
    }
}
