// Stand-in for the S-Tagger's verifier (its STF/STI objects, a native server that can't be had):
// it checks that the translation of each unit of the bilingual file keeps the S-Tags (the ut tags)
// of its source, and writes what it finds to an RTF report.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The verifier: a source tag missing from the translation is an error, a tag the translation
    /// adds or tags in another order are warnings.
    /// </summary>
    public class STaggerVerifier
    {
        private readonly List<string> _errors = new List<string>();
        private readonly List<string> _warnings = new List<string>();
        private string _errorMessage = "";

        public int GetErrors()
        {
            return _errors.Count;
        }

        public int GetWarnings()
        {
            return _warnings.Count;
        }

        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        /// <summary>Where the report on a file goes in the working folder.</summary>
        internal static string ReportPath(string workingFolder, string bilingualFile)
        {
            return Path.Combine(workingFolder, Path.GetFileName(bilingualFile) + ".verify.rtf");
        }

        internal STaggerVerifierState Verify(string bilingualFile, string reportFile)
        {
            _errors.Clear();
            _warnings.Clear();
            _errorMessage = "";
            try
            {
                XmlDocument dom = new XmlDocument();
                dom.XmlResolver = null;
                dom.Load(bilingualFile);
                int unitNumber = 0;
                foreach (XmlElement unit in dom.GetElementsByTagName("Tu"))
                {
                    unitNumber++;
                    XmlNodeList variants = unit.GetElementsByTagName("Tuv");
                    if (variants.Count >= 2)
                        CompareTags(unitNumber, Tags(variants[0]), Tags(variants[1]));
                }
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                return STaggerVerifierState.stError;
            }
            if (_errors.Count == 0 && _warnings.Count == 0)
                return STaggerVerifierState.stOK;
            try
            {
                WriteReport(bilingualFile, reportFile);
            }
            catch (IOException)
            {
                return STaggerVerifierState.stStagsError;
            }
            catch (UnauthorizedAccessException)
            {
                return STaggerVerifierState.stStagsError;
            }
            return _errors.Count > 0 ? STaggerVerifierState.stErrors : STaggerVerifierState.stWarnings;
        }

        private void CompareTags(int unitNumber, List<string> source, List<string> target)
        {
            List<string> remaining = new List<string>(target);
            foreach (string tag in source)
            {
                if (!remaining.Remove(tag))
                    _errors.Add(string.Format("Unit {0}: the S-Tag {1} is missing in the translation.", unitNumber, tag));
            }
            foreach (string tag in remaining)
                _warnings.Add(string.Format("Unit {0}: the translation adds the S-Tag {1}.", unitNumber, tag));
            if (remaining.Count == 0 && source.Count == target.Count && !IsSameOrder(source, target))
                _warnings.Add(string.Format("Unit {0}: the S-Tags of the translation are in another order.", unitNumber));
        }

        private static bool IsSameOrder(List<string> source, List<string> target)
        {
            for (int i = 0; i < source.Count; i++)
            {
                if (source[i] != target[i])
                    return false;
            }
            return true;
        }

        private static List<string> Tags(XmlNode variant)
        {
            List<string> tags = new List<string>();
            foreach (XmlElement tag in ((XmlElement)variant).GetElementsByTagName("ut"))
                tags.Add(tag.InnerText.Length > 0 ? tag.InnerText : tag.GetAttribute("DisplayText"));
            return tags;
        }

        private void WriteReport(string bilingualFile, string reportFile)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            AppendLine(rtf, @"\b ", "S-Tag verification of " + bilingualFile);
            AppendLine(rtf, "", string.Format("{0} error(s), {1} warning(s)", _errors.Count, _warnings.Count));
            foreach (string error in _errors)
                AppendLine(rtf, "", "Error: " + error);
            foreach (string warning in _warnings)
                AppendLine(rtf, "", "Warning: " + warning);
            rtf.Append('}');
            File.WriteAllText(reportFile, rtf.ToString(), Encoding.ASCII);
        }

        private static void AppendLine(StringBuilder rtf, string format, string text)
        {
            rtf.Append('{').Append(format);
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c > 127)
                    rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else
                    rtf.Append(c);
            }
            rtf.Append(@"}\par ");
        }
    }
}
