using System.IO;

namespace Galrotia.SYNOLIO.Site.Core.Data
{
    /// <summary>
    /// A document taken out of the zip the account service sends.
    /// </summary>
    public class File
    {
        public int FileLength { get; set; }
        public string FileName { get; set; }
        public Stream FileStream { get; set; }
    }
}
