using System;
using System.IO;
using System.Linq;

namespace clsImgAggrPrj
{
    /// <summary>
    /// The files of a watched folder.
    /// </summary>
    public class clsMonitorDirectryFunc
    {
        public string MonitorPath { get; set; } = "";
        public string[] Extension { get; private set; } = new string[0];
        public string[] Prefix { get; private set; } = new string[0];

        public void SetFileExtension(string[] arrExtension)
        {
            Extension = arrExtension;
        }

        public void SetFilePrefix(string[] arrPrefix)
        {
            Prefix = arrPrefix;
        }

        /// <summary>
        /// Full paths, sorted by name, of the files in MonitorPath whose extension (without its
        /// dot) is one of Extension and whose name starts with one of Prefix; an empty list of
        /// either lets every file pass. No files when the folder does not exist.
        /// </summary>
        public string[] GetFileList()
        {
            if (!Directory.Exists(MonitorPath))
            {
                return new string[0];
            }
            return Directory.GetFiles(MonitorPath)
                .Where(s => Extension.Length == 0 || Extension.Contains(Path.GetExtension(s).TrimStart('.')))
                .Where(s => Prefix.Length == 0 || Prefix.Any(p => Path.GetFileName(s).StartsWith(p, StringComparison.Ordinal)))
                .OrderBy(s => s, StringComparer.Ordinal)
                .ToArray();
        }
    }
}
