/*
 * Checks that a target file is well-formed XML and reports problems through the verification
 * plug-in interface. IsFileSupported limits checking to paths ending in .xml. Verify reads the
 * whole target file, ignores the bilingual and source paths, and turns any read failure into a
 * single message. A file that parses to the end yields an empty message collection.
 */
using System;
using System.Xml;
using Drarovex.Interop.MessageCollection;
using Drarovex.Translation.Verification.VerificationPlugInInterfaces;

namespace Garletor.ProjectApi.AutomaticTasks.Verification.XmlValidator
{
    public class Validator : IVerificationPlugIn
    {
        public Validator()
        {
        }

        #region IVerificationPlugIn Members

        public IMessages Verify(string bilingualFilePath,
                                string targetFilePath,
                                string sourceFilePath)
        {
            var messages = new MessagesClass();

            using (var xmlReader = new XmlTextReader(targetFilePath))
            {
                // External DTDs and entities are not resolved, so the check reads only the target
                // file itself.
                xmlReader.XmlResolver = null;

                // Reading stops at the first exception, so each call adds at most one message,
                // with the error's line and position used as both start and end.
                try
                {
                    //read through the xml in the target file. check that it is properly formatted
                    while (xmlReader.Read())
                    {
                    }
                }
                catch (XmlException xmlException)
                {
                    //an xml error (formatting error) occured, log this
                    messages.Add(xmlException.Message, null, 
                                 teErrorLevel.teError,
                                 0, null, 
                                 xmlException.LineNumber,
                                 xmlException.LinePosition, 
                                 xmlException.LineNumber, 
                                 xmlException.LinePosition,
                                 teLocationType.teTargetFile, teSegmentReference.teSegmentReferenceMonolingualFiles);
                }
                catch (Exception ex)
                {
                    //something bad happened when checking for xml formatting, log this
                    messages.Add(ex.Message, null,
                                 teErrorLevel.teCorruptData, 1, null, 0, 0, 0, 0,
                                 default(teLocationType), teSegmentReference.teSegmentReferenceMonolingualFiles);
                }
            }

            return messages;
        }

        public bool IsFileSupported(string bilingualFilePath,
                                    string targetFilePath,
                                    string sourceFilePath)
        {
            // Lower-casing makes the match ignore case, so "Data.XML" is accepted; a null path
            // throws here.
            return targetFilePath.ToLower().EndsWith(".xml");
        }

        #endregion
    }
}
