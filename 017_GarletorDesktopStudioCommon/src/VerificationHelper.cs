/*
 * Loads an XML verification report that belongs to a translatable file and shows its messages in a
 * tag editor document's message view. The static LoadVerificationMessages finds the first
 * auxiliary file whose name ends with the verification suffix. MessagesCreator then parses every
 * Message element of that file on a separate MTA thread and hands the resulting COM Messages
 * collection to the document. Fields that are missing or malformed fall back to defaults instead
 * of failing. Errors while loading the file or parsing the XML are caught on the worker thread and
 * thrown again on the caller's thread. Two further predicates classify auxiliary files by name or
 * by type name.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using Drarovex.Interop.MessageCollection;
using Drarovex.Interop.TagEditor;
using Messages = Drarovex.Interop.MessageCollection.Messages;
using Document = Drarovex.Interop.TagEditor.Document;
using System.Runtime.InteropServices;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
    public class VerificationHelper
    {
        /// <summary>
        /// The file name is lowercased before this suffix is compared, so a name such as
        /// "A.VerificationReport.XML" also matches.
        /// </summary>
        private const string VERIFICATION_SUFFIX = ".verificationreport.xml";
        private const string WARNING_KEY = "VerificationHelper.Warning.ModifiedFile";
        /// <summary>
        /// Holds the report path and target document for one load. _loadException carries any
        /// failure from the worker thread back to the thread that called LoadVerificationMessages.
        /// </summary>
        private class MessagesCreator
        {
            #region Private Data
            private string _verificationMessagesFilename;
            private Document _document;
            private Exception _loadException;
            #endregion
            #region Construction and Destruction
            public MessagesCreator(string verificationMessagesFilename, Document document)
            {
                _verificationMessagesFilename = verificationMessagesFilename;
                _document = document;
            }
            #endregion
            #region Methods
            /// <summary>
            /// Runs the load on a new thread and waits for it with Join, so the call behaves
            /// synchronously. An exception caught on the worker is thrown again here on the
            /// caller's thread.
            /// </summary>
            public void LoadVerificationMessages()
            {
                // loading messages must be done using MTA thread!

                _loadException = null;
                Thread staThread = new Thread(() =>
                {
                    try
                    {
                        LoadVerificationMessagesImpl();
                    }
                    catch (Exception ex)
                    {
                        _loadException = ex;
                    }
                });

                // The caller's UI culture is copied so that anything culture-dependent on the
                // worker thread uses the same culture as the caller.
                staThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                // The apartment state has to be set before Start, because it cannot be changed
                // once the thread is running.
                staThread.SetApartmentState(ApartmentState.MTA);
                staThread.Start();
                staThread.Join();

                if (_loadException != null)
                {
                    throw _loadException;
                }
            }
            public void LoadVerificationMessagesImpl()
            {
                // The document's full path is stored as the file name on every message.
                string filename = Path.GetFullPath(_document.FullName);

                Messages messages = LoadMessages(
                    filename,
                    _verificationMessagesFilename
                    );

                _document.MessageView.Visible = true;
                _document.MessageView.SetMessages(messages);

                // Releases the COM wrapper for the collection. The forced collection and the wait
                // for finalizers then let any remaining COM references go before the worker thread
                // ends.
                if (Marshal.IsComObject(messages))
                    Marshal.ReleaseComObject(messages);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            Messages LoadMessages(string filename, string verificationMessagesFilename)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, the document's external entities and DTD references are not
                // fetched while the report loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(verificationMessagesFilename);

                Messages messages = new MessagesClass();
                // Selects Message elements at any depth, in document order. A report with none of
                // them produces an empty collection.
                XmlNodeList messageNodeList = xmlDoc.SelectNodes("//Message");
                foreach (XmlNode messageNode in messageNodeList)
                {
                    AddMessage(
                        filename,
                        messages,
                        messageNode
                        );
                }

                return messages;
            }

            /// <summary>
            /// Reads the message fields and its Location child elements. Each missing or
            /// unparseable value takes the default of its Get helper, so a malformed message is
            /// still added.
            /// </summary>
            private void AddMessage(string filename, Messages messages, XmlNode messageNode)
            {
                string text = GetStringValue(messageNode.SelectSingleNode("Text"));
                string tag = GetStringValue(messageNode.SelectSingleNode("Tag"));

                teErrorLevel errorLevel = GetErrorLevel(messageNode.SelectSingleNode("ErrorLevel"));
                int number = GetIntValue(messageNode.SelectSingleNode("Number"));

                int startParagraph = GetIntValue(
                    messageNode.SelectSingleNode("Location/StartParagraph"));
                int startOffset = GetIntValue(
                    messageNode.SelectSingleNode("Location/StartOffset"));
                int endParagraph = GetIntValue(
                    messageNode.SelectSingleNode("Location/EndParagraph"));
                int endOffset = GetIntValue(
                    messageNode.SelectSingleNode("Location/EndOffset"));

                teSegmentReference segmentReference = GetSegmentReference(
                    messageNode.SelectSingleNode("Location/SegmentReference"));
                teLocationType locationType = GetLocationType(
                    messageNode.SelectSingleNode("Location/LocationType"));

                messages.Add(
                    text, tag, errorLevel, number, filename,
                    startParagraph, startOffset,
                    endParagraph, endOffset,
                    locationType,
                    segmentReference);
            }

            private string GetStringValue(XmlNode xmlNode)
            {
                if (xmlNode == null)
                {
                    return string.Empty;
                }

                return xmlNode.InnerText;
            }

            /// <summary>
            /// Returns 0 when the node is missing or its text does not convert. For example, "12"
            /// gives 12, while "", "abc" or a value beyond the range of int gives 0.
            /// </summary>
            private int GetIntValue(XmlNode xmlNode)
            {
                if (xmlNode != null)
                {
                    try
                    {
                        return Convert.ToInt32(xmlNode.InnerText);
                    }
                    catch
                    {
                    }
                }

                return 0;
            }

            /// <summary>
            /// Enum.Parse matches member names case-sensitively and also accepts numeric text.
            /// Unknown names, an empty value or a missing node give teSevere.
            /// </summary>
            private teErrorLevel GetErrorLevel(XmlNode xmlNode)
            {
                if (xmlNode != null)
                {
                    try
                    {
                        return (teErrorLevel)Enum.Parse(
                                 typeof(teErrorLevel), xmlNode.InnerText);
                    }
                    catch
                    {
                    }
                }

                return teErrorLevel.teSevere;
            }

            /// <summary>
            /// Falls back to teSRText when the node is missing or does not parse.
            /// </summary>
            private teSegmentReference GetSegmentReference(XmlNode xmlNode)
            {
                if (xmlNode != null)
                {
                    try
                    {
                        return (teSegmentReference)Enum.Parse(
                                   typeof(teSegmentReference), xmlNode.InnerText);
                    }
                    catch
                    {
                    }
                }

                return teSegmentReference.teSRText;
            }

            /// <summary>
            /// Falls back to teLocTrans when the node is missing or does not parse.
            /// </summary>
            private teLocationType GetLocationType(XmlNode xmlNode)
            {
                if (xmlNode != null)
                {
                    try
                    {
                        return (teLocationType)Enum.Parse(
                                   typeof(teLocationType), xmlNode.InnerText);
                    }
                    catch
                    {
                    }
                }

                return teLocationType.teLocTrans;
            }
            #endregion
        }

        #region Methods

        /// <summary>
        /// Does nothing when document is null, when the file has no auxiliary files, or when none
        /// of them is a verification report. Load errors from MessagesCreator reach the caller.
        /// </summary>
        public static void LoadVerificationMessages(ITranslatableFile translatableFile, Document document)
        {
            IAuxiliaryFile[] xmlReports = translatableFile.AuxiliaryFiles;
            if ((document != null) && (xmlReports.Length > 0))
            {
                string verificationMessagesFilename =
                    GetVerificationMessagesFilename(
                       xmlReports, document);
                if (verificationMessagesFilename != null)
                {
                    MessagesCreator creator = new MessagesCreator(
                        verificationMessagesFilename, document);
                    creator.LoadVerificationMessages();
                }
            }
        }
        /// <summary>
        /// Returns the local path of the first matching auxiliary file in array order, or null if
        /// none matches.
        /// </summary>
        private static string GetVerificationMessagesFilename(IAuxiliaryFile[] auxiliaryFiles, Document document)
        {
            foreach(IAuxiliaryFile auxiliaryFile in auxiliaryFiles)
            {
                if (IsVerificationReport(auxiliaryFile))
                {
                    return auxiliaryFile.LocalFilePath;
                }
            }
            return null;
        }

        public static bool IsVerificationReport(IAuxiliaryFile auxiliaryFile)
        {
            return auxiliaryFile.Filename.ToLower().EndsWith(VERIFICATION_SUFFIX);
        }

        /// <summary>
        /// An exact, case-sensitive comparison of the file type name, unlike the suffix test above.
        /// </summary>
        public static bool IsSTagVerificationReport(IAuxiliaryFile auxiliaryFile)
        {
            return auxiliaryFile.FileTypeName == "STaggerVerifyRtf";
        }

        #endregion
    }
}
