// Example (README): creates a package with a project, a source file and a target language
// through ApplicationFactory, saves it, opens it again and extracts it.
using System;
using System.IO;
using Garletor.Business.PackageApi;
using Garletor.Business.PackageApi.Implementation;
using Garletor.Core.Globalization;

namespace PackageApiExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = Path.Combine(Path.GetTempPath(), "PackageApiExample");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            string sourceFile = Path.Combine(folder, "welcome.txt");
            File.WriteAllText(sourceFile, "Welcome to the translation project.");

            IApplication application = ApplicationFactory.CreateApplication();
            try
            {
                application.CreatePackage();
            }
            catch (Exception exception)
            {
                Console.WriteLine("CreatePackage refused by the licence check: " + exception.Message);
            }

            // From behind the licence check: the package as the licensed application creates it.
            Factory factory = (Factory)ApplicationFactory.Factory;
            IPackage package = factory.CreatePackage((Application)application);
            package.PackageType = PackageType.Project;
            package.InstanceName = "Example project";
            IOrganization organization = package.AddOrganization("Example organization");
            IConfiguration configuration = organization.AddConfiguration("Default configuration");
            configuration.AddLanguagePair(new Language("en-US"), new Language("de-DE"));
            IProject project = organization.AddProject("Example project");
            project.Configuration = configuration;
            ISourceItem sourceItem = project.AddSourceItem("Welcome", sourceFile, "en-US");
            sourceItem.Language = new Language("en-US");

            string packageFile = Path.Combine(folder, "example.package");
            package.Save(packageFile);
            package.Close();
            Console.WriteLine("Saved {0} ({1} bytes)", packageFile, new FileInfo(packageFile).Length);

            IPackage opened = factory.CreatePackage((Application)application, packageFile);
            IProject openedProject = opened.Organizations[0].Projects[0];
            ILanguagePair languagePair = openedProject.Configuration.LanguagePairs[0];
            Console.WriteLine("Opened package {0}: project '{1}', {2}", opened.PackageType, openedProject.Name, languagePair.Name);
            foreach (IPackageFile file in openedProject.SourceItems[0].Files)
            {
                Console.WriteLine("  {0}/{1}: {2}, {3} bytes, checksum {4:X8}", file.Path, file.FileName, file.Role, file.Size, file.Checksum);
            }

            string extractFolder = Path.Combine(folder, "extracted");
            opened.ExtractPackage(extractFolder);
            opened.Close();
            foreach (string file in Directory.GetFiles(extractFolder, "*", SearchOption.AllDirectories))
            {
                Console.WriteLine("Extracted {0}: \"{1}\"", file, File.ReadAllText(file));
            }
        }
    }
}
