// Example (README): saves a property set with DataHelper to a file and loads it again, then reads
// a termbase concept (its id and languages) with MtfConcept.
using System;
using System.IO;
using System.Xml;
using Drarovex.MultiTerm.Utility;

namespace MultiTermUtilityExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            DataHelper settings = new DataHelper();
            settings.SetProperty("termbase", "Glossary");
            settings.SetProperty("indexes", new[] { "English", "German" });
            settings.SetProperty("created", new DateTime(2026, 12, 13));

            string file = Path.Combine(Path.GetTempPath(), "termbase-settings.xml");
            settings.Content.Save(file);
            Console.WriteLine("Saved {0}", file);

            DataHelper loaded = new DataHelper();
            XmlDocument document = new XmlDocument();
            document.Load(file);
            loaded.Content = document;
            loaded.GetProperty("termbase", out string termbase);
            loaded.GetProperty("indexes", out string[] indexes);
            loaded.GetProperty("created", out DateTime created);
            Console.WriteLine("Loaded termbase '{0}', indexes {1}, created {2:yyyy-MM-dd}", termbase, string.Join(", ", indexes), created);

            XmlDocument concept = new XmlDocument();
            concept.LoadXml(
                "<conceptGrp><concept>42</concept>" +
                "<languageGrp><language type=\"English\" lang=\"EN\"/><termGrp><term>bridge</term></termGrp></languageGrp>" +
                "<languageGrp><language type=\"German\" lang=\"DE\"/><termGrp><term>Brücke</term></termGrp></languageGrp>" +
                "</conceptGrp>");
            Console.WriteLine("Concept {0}:", MtfConcept.GetConceptId(concept.DocumentElement));
            foreach (XmlElement language in MtfConcept.GetLanguageList(concept.DocumentElement))
            {
                Console.WriteLine("  {0} ({1}): {2}", language.GetAttribute("type"), language.GetAttribute("lang"), language.ParentNode["termGrp"]["term"].InnerText);
            }
        }
    }
}
