using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Xml;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A package file: a zip holding package.xml, which names the package, its project and its
    /// files, and the files themselves. A project package holds the project file and the files
    /// under "project/" as they lie in the project's folder; a return package holds the target
    /// files under "files/".
    /// </summary>
    internal static class PackageFile
    {
        internal const string ManifestEntry = "package.xml";
        internal const string ProjectPackage = "project";
        internal const string ReturnPackage = "return";

        /// <summary>Writes the package: the manifest, then each entry name with the local file it holds.</summary>
        internal static void Write(string packageFilePath, XmlDocument manifest, IDictionary<string, string> entries)
        {
            // The full path is taken first so that a bare file name such as "out.zip" yields the
            // current folder, not an empty folder name that CreateDirectory would reject.
            string folder = Path.GetDirectoryName(Path.GetFullPath(packageFilePath));
            Directory.CreateDirectory(folder);
            // An existing package at this path is replaced.
            using (FileStream stream = File.Create(packageFilePath))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                // The manifest is written first. The rest follow in dictionary order, and entry
                // names are the keys, so no name occurs twice.
                using (Stream entry = zip.CreateEntry(ManifestEntry).Open())
                    manifest.Save(entry);
                foreach (KeyValuePair<string, string> file in entries)
                {
                    // Each entry stream is closed before the next CreateEntry, because an archive
                    // in Create mode refuses a new entry while an earlier one is still open.
                    using (Stream entry = zip.CreateEntry(file.Key).Open())
                    using (FileStream source = File.OpenRead(file.Value))
                        source.CopyTo(entry);
                }
            }
        }

        /// <summary>
        /// The reader matches files on "guid" and extracts them from the zip entry named in
        /// "entry". Both must be set for a file to be found and restored.
        /// </summary>
        internal static XmlElement AddFile(XmlElement manifest, ProjectFile file, string entry)
        {
            XmlElement element = XmlUtil.Add(manifest, "File");
            XmlUtil.Set(element, "guid", file.Guid);
            XmlUtil.Set(element, "lang", file.Language.IsoCode);
            XmlUtil.Set(element, "name", file.FilenameInProject);
            XmlUtil.Set(element, "entry", entry);
            return element;
        }

        internal static XmlDocument CreateManifest(string type, string name, string comment, Project project)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = XmlUtil.Add(document, "Package");
            XmlUtil.Set(root, "type", type);
            XmlUtil.Set(root, "name", name);
            XmlUtil.Set(root, "comment", comment ?? "");
            // Local time of the machine that writes the package.
            XmlUtil.Set(root, "createdAt", DateTime.Now);
            XmlUtil.Set(root, "createdBy", Environment.UserName);
            XmlUtil.Set(root, "projectGuid", project.Guid);
            XmlUtil.Set(root, "projectName", project.Name);
            // Only the file name is kept; where the receiver's project folder lies is its own
            // choice.
            XmlUtil.Set(root, "projectFile", Path.GetFileName(project.ProjectFilePath));
            return document;
        }
    }

    /// <summary>An open package file and its manifest.</summary>
    internal class PackageReader : IDisposable
    {
        readonly ZipArchive _zip;
        readonly XmlElement _manifest;

        PackageReader(ZipArchive zip, XmlElement manifest)
        {
            _zip = zip;
            _manifest = manifest;
        }

        /// <summary>Opens a package; a file that is no package gives a ProjectApiException.</summary>
        internal static PackageReader Open(string packageFilePath)
        {
            if (!File.Exists(packageFilePath))
                throw new FileNotFoundException(string.Format("The package {0} does not exist.", packageFilePath), packageFilePath);
            // The archive is declared outside the try so a failed check can dispose it. On success
            // it passes to the reader, which disposes it.
            ZipArchive zip = null;
            try
            {
                // The archive owns the file stream and closes it when disposed.
                zip = new ZipArchive(File.OpenRead(packageFilePath), ZipArchiveMode.Read);
                ZipArchiveEntry entry = zip.GetEntry(PackageFile.ManifestEntry);
                if (entry == null)
                    throw new InvalidDataException("It holds no package.xml.");
                XmlDocument document = new XmlDocument();
                // With no resolver, references in package.xml to outside documents are not loaded.
                document.XmlResolver = null;
                using (Stream stream = entry.Open())
                    document.Load(stream);
                XmlElement root = document.DocumentElement;
                // A manifest without projectGuid is refused here, so that ProjectGuid can parse it
                // later.
                if (root.Name != "Package" || XmlUtil.Get(root, "projectGuid") == null)
                    throw new InvalidDataException("Its package.xml names no project.");
                return new PackageReader(zip, root);
            }
            catch (Exception ex)
            {
                if (zip != null)
                    zip.Dispose();
                // Only format errors become "not a package". Missing-file, access and other I/O
                // errors pass through unchanged.
                if (ex is InvalidDataException || ex is XmlException || ex is FormatException)
                    throw new ProjectApiException(string.Format("The file {0} is not a package: {1}", packageFilePath, ex.Message), ex);
                throw;
            }
        }

        public string Type { get { return XmlUtil.Get(_manifest, "type"); } }
        public string Name { get { return XmlUtil.Get(_manifest, "name"); } }
        public string Comment { get { return XmlUtil.Get(_manifest, "comment"); } }
        public Guid ProjectGuid { get { return XmlUtil.GetGuid(_manifest, "projectGuid"); } }
        public string ProjectName { get { return XmlUtil.Get(_manifest, "projectName"); } }
        public string ProjectFileName { get { return XmlUtil.Get(_manifest, "projectFile"); } }
        public bool IsReturnPackage { get { return Type == PackageFile.ReturnPackage; } }

        /// <summary>
        /// Only File elements directly under the Package root.
        /// </summary>
        public IEnumerable<XmlElement> Files
        {
            get
            {
                foreach (XmlElement element in _manifest.SelectNodes("File"))
                    yield return element;
            }
        }

        /// <summary>
        /// Gives the first file with that guid, or null when none has it.
        /// </summary>
        internal XmlElement FindFile(Guid guid)
        {
            foreach (XmlElement file in Files)
            {
                if (XmlUtil.GetGuid(file, "guid") == guid)
                    return file;
            }
            return null;
        }

        /// <summary>Writes an entry of the package to a file, replacing the file.</summary>
        internal void Extract(string entryName, string filePath)
        {
            ZipArchiveEntry entry = _zip.GetEntry(entryName);
            if (entry == null)
                throw new ProjectApiException(string.Format("The package {0} lacks its file {1}.", Name, entryName));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            // A read-only target would make File.Create fail, so its attributes are cleared first.
            if (File.Exists(filePath))
                File.SetAttributes(filePath, FileAttributes.Normal);
            using (Stream source = entry.Open())
            using (FileStream target = File.Create(filePath))
                source.CopyTo(target);
        }

        /// <summary>Extracts the project's entries (the project file and its files) into the folder.</summary>
        internal void ExtractProject(string folder)
        {
            const string prefix = PackageFile.ProjectPackage + "/";
            foreach (ZipArchiveEntry entry in _zip.Entries)
            {
                // An empty Name marks a folder entry such as "project/Docs/", which is skipped.
                // "project/Docs/a.txt" goes to folder\Docs\a.txt.
                if (entry.FullName.StartsWith(prefix, StringComparison.Ordinal) && entry.Name.Length > 0)
                    Extract(entry.FullName, Path.Combine(folder, entry.FullName.Substring(prefix.Length).Replace('/', Path.DirectorySeparatorChar)));
            }
        }

        public void Dispose()
        {
            _zip.Dispose();
        }
    }

    internal class ProjectPackageCreation : IProjectPackageCreation
    {
        public ProjectPackageCreation(string name, string packageFilePath)
        {
            Name = name;
            PackageFilePath = packageFilePath;
        }

        public string Name { get; private set; }
        public string PackageFilePath { get; private set; }
    }

    /// <summary>The import of a project package or a return package, with the project it went into.</summary>
    internal class PackageImport : IProjectPackageImport, IReturnPackageImport
    {
        public PackageImport(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public IProject Project { get; internal set; }
    }

    /// <summary>What a package holds, shown before it is imported.</summary>
    internal class PackagePreviewInfo : IPackagePreviewInfo
    {
        readonly string _packageFilePath;
        readonly PackageReader _package;
        readonly string _error;

        /// <summary>
        /// Only a missing file or a non-package is kept as the error text. Any other exception
        /// leaves the constructor.
        /// </summary>
        public PackagePreviewInfo(string packageFilePath)
        {
            _packageFilePath = packageFilePath;
            try
            {
                _package = PackageReader.Open(packageFilePath);
            }
            catch (ProjectApiException ex)
            {
                _error = ex.Message;
            }
            catch (FileNotFoundException ex)
            {
                _error = ex.Message;
            }
        }

        public bool IsDisposed { get; private set; }
        public bool IsValid { get { return _package != null; } }

        /// <summary>An HTML page with the package's name, project, comment and files; a file opens through window.external.OpenFile.</summary>
        public void SavePreviewReport(string filePath)
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"/><title>");
            html.Append(Escape(Path.GetFileName(_packageFilePath))).Append("</title></head><body>");
            if (_package == null)
            {
                html.Append("<p>").Append(Escape(_error)).Append("</p>");
            }
            else
            {
                html.Append("<h1>").Append(Escape(_package.Name)).Append("</h1>");
                html.Append("<p>").Append(_package.IsReturnPackage ? "Return package" : "Project package")
                    .Append(" of the project ").Append(Escape(_package.ProjectName)).Append("</p>");
                if (!string.IsNullOrEmpty(_package.Comment))
                    html.Append("<p>").Append(Escape(_package.Comment)).Append("</p>");
                html.Append("<table><tr><th>File</th><th>Language</th></tr>");
                foreach (XmlElement file in _package.Files)
                {
                    // The guid goes unescaped into the script; a Guid prints only hex digits and
                    // hyphens.
                    html.Append("<tr><td><a href=\"#\" onclick=\"window.external.OpenFile('").Append(XmlUtil.GetGuid(file, "guid"))
                        .Append("'); return false;\">").Append(Escape(XmlUtil.Get(file, "name"))).Append("</a></td><td>")
                        .Append(Escape(XmlUtil.Get(file, "lang"))).Append("</td></tr>");
                }
                html.Append("</table>");
            }
            html.Append("</body></html>");
            File.WriteAllText(filePath, html.ToString(), Encoding.UTF8);
        }

        public string ExtractPackageFile(Guid fileGuid, string folder)
        {
            XmlElement file = _package == null ? null : _package.FindFile(fileGuid);
            if (file == null)
                throw new ProjectApiException(string.Format("The package {0} holds no file {1}.", _packageFilePath, fileGuid));
            // Only the file name is kept, so "Docs\en\a.txt" lands as folder\a.txt. Two files with
            // the same name overwrite each other.
            string path = Path.Combine(folder, Path.GetFileName(PathUtil.ToLocalPath(XmlUtil.Get(file, "name"))));
            _package.Extract(XmlUtil.Get(file, "entry"), path);
            return path;
        }

        public void Dispose()
        {
            // Calling Dispose again does not close the package a second time.
            if (_package != null && !IsDisposed)
                _package.Dispose();
            IsDisposed = true;
        }

        static string Escape(string text)
        {
            // A null becomes an empty string; &, <, >, quotes and apostrophes are escaped.
            return SecurityElement.Escape(text ?? "");
        }
    }
}
