using System;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Xml;
using System.Xml.Serialization;
using Garletor.Business.PackageApi;
using Garletor.Business.PackageApi.Implementation;
using Garletor.Core.Globalization;
using Xunit;

namespace Garletor.Tests.PackageApi
{
    /// <summary>
    /// The licence stand-in refuses, so packages are created from behind Application's licence
    /// check, through the factory that ApplicationFactory loads, as the licensed application does.
    /// </summary>
    public class PackageTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PackageTests-" + Guid.NewGuid().ToString("N"));
        private readonly Application _application = (Application)ApplicationFactory.CreateApplication();
        private readonly Factory _factory = (Factory)ApplicationFactory.Factory;

        public PackageTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string WriteFile(string name, string text)
        {
            string path = Path.Combine(_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void RoundTripKeepsStructureFilesAndChecksums()
        {
            IPackage package = _factory.CreatePackage(_application);
            IOrganization organization = package.AddOrganization("Organization");
            IConfiguration configuration = organization.AddConfiguration("Configuration");
            configuration.AddLanguagePair(new Language("en-US"), new Language("de-DE"));
            IProject project = organization.AddProject("Project");
            project.Configuration = configuration;
            ISourceItem sourceItem = project.AddSourceItem("Document", WriteFile("doc.txt", "Hello world"), "en-US");
            sourceItem.AddTargetItem("Document de", WriteFile("doc-de.txt", "Hallo Welt"), "de-DE");
            string packagePath = Path.Combine(_folder, "project.package");
            package.Save(packagePath);
            package.Close();

            IPackage opened = _factory.CreatePackage(_application, packagePath);
            IProject openedProject = opened.Organizations[0].Projects[0];
            Assert.Equal("en-US > de-DE", openedProject.Configuration.LanguagePairs[0].Name);
            IPackageFile source = openedProject.SourceItems[0].Files[0];
            IPackageFile target = openedProject.SourceItems[0].TargetItems[0].Files[0];
            Assert.Equal(FileRole.TargetFile, target.Role);
            string extracted = Path.Combine(_folder, "extracted");
            opened.ExtractPackage(extracted);
            opened.Close();

            byte[] sourceBytes = File.ReadAllBytes(Path.Combine(extracted, "en-US", "doc.txt"));
            byte[] targetBytes = File.ReadAllBytes(Path.Combine(extracted, "de-DE", "doc-de.txt"));
            Assert.Equal("Hello world", System.Text.Encoding.UTF8.GetString(sourceBytes));
            Assert.Equal("Hallo Welt", System.Text.Encoding.UTF8.GetString(targetBytes));
            Assert.Equal(Crc32.HashToUInt32(sourceBytes), source.Checksum);
            Assert.Equal(Crc32.HashToUInt32(targetBytes), target.Checksum);
            Assert.Equal(targetBytes.Length, target.Size);
        }

        [Fact]
        public void TranslatableFilesXmlKeepsItsSourceItems()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Garletor.Business.PackageApi.Xml.TranslatableFiles));
            object files = serializer.Deserialize(new StringReader("<TranslatableFiles name=\"Files\"><SourceItem name=\"Document\" /></TranslatableFiles>"));
            StringWriter written = new StringWriter();
            serializer.Serialize(written, files);

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(written.ToString());
            XmlNode name = xml.SelectSingleNode("/TranslatableFiles/SourceItem/@name");
            Assert.Equal("Document", name == null ? null : name.Value);
        }

        [Fact]
        public void SourceItemContentTypeFollowsTheLastAssignment()
        {
            IPackage package = _factory.CreatePackage(_application);
            IOrganization organization = package.AddOrganization("Organization");
            IConfiguration configuration = organization.AddConfiguration("Configuration");
            IContentType html = configuration.AddContentType("HTML");
            IContentType xml = configuration.AddContentType("XML");
            IProject project = organization.AddProject("Project");
            project.Configuration = configuration;
            ISourceItem sourceItem = project.AddSourceItem("Document", WriteFile("doc.txt", "Hello world"), "en-US");

            sourceItem.ContentType = html;
            Assert.Same(html, sourceItem.ContentType);
            sourceItem.ContentType = xml;
            Assert.Same(xml, sourceItem.ContentType);
            package.Close();
        }

        [Fact]
        public void DamagedPackageIsRefused()
        {
            IPackage package = _factory.CreatePackage(_application);
            IPackageFile file = package.AddFile(WriteFile("doc.txt", "Hello world"), "", FileRole.ReferenceFile);
            string packagePath = Path.Combine(_folder, "damaged.package");
            package.Save(packagePath);
            package.Close();

            // A file whose content no longer matches the manifest's checksum.
            using (ZipArchive archive = new ZipArchive(File.Open(packagePath, FileMode.Open), ZipArchiveMode.Update))
            using (StreamWriter writer = new StreamWriter(archive.GetEntry(file.Guid.ToString()).Open()))
            {
                writer.Write("Hello wordl");
            }
            Assert.Throws<PackageApiException>(() => _factory.CreatePackage(_application, packagePath));

            // A truncated package file.
            using (FileStream stream = File.OpenWrite(packagePath))
            {
                stream.SetLength(stream.Length / 2);
            }
            Assert.Throws<PackageApiException>(() => _factory.CreatePackage(_application, packagePath));
        }
    }
}
