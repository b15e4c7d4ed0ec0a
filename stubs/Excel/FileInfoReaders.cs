// Stand-ins for two small COM servers the filter asks about a workbook file before opening it:
// Drarovex.Interop.ExcelFileSniffer (which Excel version wrote the file) and
// Drarovex.Interop.DsoFile (whether the file holds macros). Both answer from the file itself:
// an Excel 97-2003 file is an OLE2 compound file, read with NPOI; a newer one is a zip package.
using System;
using System.IO;
using System.IO.Compression;
using NPOI.POIFS.FileSystem;

namespace Drarovex.Interop.ExcelFileSniffer
{
    public interface IXLFileSniffer
    {
        /// <summary>The major Excel version that last saved the file (8 = Excel 97, 12 = Excel 2007).</summary>
        int GetVersion(string path);
    }

    public class CXLFileSnifferClass : IXLFileSniffer
    {
        private const int BOF_RECORD = 0x0809;

        public int GetVersion(string path)
        {
            using (FileStream file = File.OpenRead(path))
            {
                if (!FileMagic.IsOle2(file))
                {
                    return 12;
                }
                POIFSFileSystem fileSystem = new POIFSFileSystem(file);
                if (!fileSystem.Root.HasEntry("Workbook"))
                {
                    return 7;  // a "Book" stream: BIFF5, Excel 95
                }
                using (DocumentInputStream stream = fileSystem.CreateDocumentInputStream("Workbook"))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    if (reader.ReadUInt16() != BOF_RECORD)
                    {
                        return 8;
                    }
                    reader.ReadUInt16();    // record length
                    reader.ReadBytes(12);   // vers, dt, rupBuild, rupYear, flags
                    reader.ReadByte();      // verLowestBiff
                    // verLastXLSaved: 0 Excel 97, 1 Excel 2000, 2 Excel 2002, 3 Excel 2003, …
                    return 8 + (reader.ReadByte() & 0x0F);
                }
            }
        }
    }

    internal static class FileMagic
    {
        private static readonly byte[] OLE2 = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        internal static bool IsOle2(Stream file)
        {
            byte[] head = new byte[OLE2.Length];
            int read = file.Read(head, 0, head.Length);
            file.Position = 0;
            for (int i = 0; i < OLE2.Length; i++)
            {
                if (read < OLE2.Length || head[i] != OLE2[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}

namespace Drarovex.Interop.DsoFile
{
    public interface DocumentProperties
    {
        bool HasMacros { get; }
    }

    public interface PropertyReader
    {
        DocumentProperties GetDocumentProperties(string path);
    }

    public class PropertyReaderClass : PropertyReader
    {
        public DocumentProperties GetDocumentProperties(string path)
        {
            using (FileStream file = File.OpenRead(path))
            {
                if (ExcelFileSniffer.FileMagic.IsOle2(file))
                {
                    // Excel 97-2003 keeps the VBA project in the _VBA_PROJECT_CUR storage.
                    return new Properties(new POIFSFileSystem(file).Root.HasEntry("_VBA_PROJECT_CUR"));
                }
                using (ZipArchive package = new ZipArchive(file, ZipArchiveMode.Read))
                {
                    return new Properties(package.GetEntry("xl/vbaProject.bin") != null);
                }
            }
        }

        private class Properties : DocumentProperties
        {
            internal Properties(bool hasMacros)
            {
                HasMacros = hasMacros;
            }

            public bool HasMacros { get; private set; }
        }
    }
}
