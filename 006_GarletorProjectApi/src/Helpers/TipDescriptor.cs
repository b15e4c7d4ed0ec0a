using System.IO;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Helpers
{
    /// <summary>
    /// Describes where the terminology verifier finds a project's master termbase: the termbase
    /// server, the termbase and the indexes of the source and one target language.
    /// </summary>
    public static class TipDescriptor
    {
        /// <summary>
        /// Throws ProjectApiException when the project has no master termbase. The SourceIndex and
        /// TargetIndex elements are each written only when the project has an index for that
        /// language, so either one may be missing.
        /// </summary>
        public static string CreateTipDescriptor(IProject project, Language targetLanguage, bool includeUserName)
        {
            ITermbase termbase = project.MasterTermbase;
            if (termbase == null)
                throw new ProjectApiException(string.Format("The project {0} has no master termbase.", project.Name));

            StringWriter text = new StringWriter();
            // OmitXmlDeclaration makes the result a bare fragment that starts at
            // TermbaseDescriptor.
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("TermbaseDescriptor");
                ITermbaseServer server = termbase.Server;
                // With no server there is no Server element. With a server but no default profile,
                // the element carries only the name attribute.
                if (server != null)
                {
                    writer.WriteStartElement("Server");
                    writer.WriteAttributeString("name", server.Name);
                    IServerConnectionProfile profile = server.DefaultProfile;
                    if (profile != null)
                    {
                        writer.WriteAttributeString("address", profile.Server);
                        writer.WriteAttributeString("type", profile.Type.ToString());
                    }
                    writer.WriteEndElement();
                }
                writer.WriteElementString("Termbase", termbase.Name);
                string index;
                if (project.MasterTermbaseIndexes.TryGetValue(project.SourceLanguage, out index))
                    writer.WriteElementString("SourceIndex", index);
                if (project.MasterTermbaseIndexes.TryGetValue(targetLanguage, out index))
                    writer.WriteElementString("TargetIndex", index);
                if (includeUserName)
                    writer.WriteElementString("User", System.Environment.UserName);
                writer.WriteEndElement();
            }
            // This is read only after the using block, because disposing the writer flushes the
            // final end element into the StringWriter.
            return text.ToString();
        }
    }
}
