/*
 * Runs a COM tag verifier over a TTX bilingual file outside the editor and returns the messages it
 * produces. Verify reads the file header to get the settings file path and the original file type.
 * It wraps them in the settings, document and application proxies, connects the verifier plug-in
 * to the application, and adds a note if the file has no Tu element. It then runs the verifier,
 * disconnects it and releases the COM object. The whole verifier lifecycle runs under a lock on
 * the verifier class type, so concurrent calls run one at a time.
 */
using System;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

using Drarovex.Interop.TagEditor;
using Drarovex.Interop.XConvert;

using Drarovex.Translation.Verification.VerificationPlugInInterfaces;

namespace Garletor.ProjectApi.AutomaticTasks.Verification.GenericTagVerifier
{
    /// <summary>
    /// Exposes only the settings file path through File; every other member returns null or false.
    /// </summary>
    public class TagEditorSettingsFileProxy : DtdSettingsFile

    {
        #region Settings File Accessors

        /// <summary>
        /// Null when the header could not be read or the resolved settings file does not exist.
        /// </summary>
        private string _filename;
        
        public TagEditorSettingsFileProxy(string filename)
        {
            _filename = filename;
        }

        #endregion Settings File Accessors

        #region IDtdSettingsFile Members

        public string RootElement
        {
            get { return null; }
        }

        public string File
        {
            get { return _filename; }
        }

        public string ExternalPreviewerCommand
        {
            get { return null; }
        }

        public Application Application
        {
            get { return null; }
        }

        public string DescriptiveName
        {
            get { return null; }
        }

        public bool IsInUse
        {
            get { return false; }
        }

        public DtdSettingsFiles Parent
        {
            get { return null; }
        }

        #endregion
    }

    public class Verifier : Drarovex.Translation.Verification.VerificationPlugInInterfaces.IVerificationPlugIn
    {
        #region IVerificationPlugIn Methods

        public Drarovex.Interop.MessageCollection.IMessages Verify(string bilingualFilePath,
            string targetFilePath, string sourceFilePath)
        {
            string settingsFilePath;
            teOriginalFileType fileType;
            // Does not throw for header problems; on failure settingsFilePath stays null and
            // fileType stays teOFT_Unknown.
            ParseTtxHeader(bilingualFilePath, out settingsFilePath, out fileType);

            TagEditorSettingsFileProxy settings = new TagEditorSettingsFileProxy(settingsFilePath);
            
            TagEditorDocumentProxy doc = new TagEditorDocumentProxy(bilingualFilePath,
                    settings, fileType);
            
            TagEditorApplicationProxy app = new TagEditorApplicationProxy(doc);
            
            // The lock covers creation, connection, verification and release, and the return
            // inside it releases the lock on both normal exit and exception.
            lock(typeof(Drarovex.Interop.Verifier.VerifierPlugInClass)) {
                // create Verifier object
                Drarovex.Interop.TagEditor.IVerificationPlugIn verify =
                    (Drarovex.Interop.TagEditor.IVerificationPlugIn)new Drarovex.Interop.Verifier.VerifierPlugInClass();

                // connect Tag Verifier with the Tag Editor application
                ITagEditorPlugIn plug_in = verify as ITagEditorPlugIn;
                // The verifier is cast with "as", so an object that does not implement
                // ITagEditorPlugIn is still verified, just without connect and disconnect calls.
                if (null != plug_in) {
                    plug_in.OnConnection(app, false);
                }

                // create Messages to pass to Tag Verifier
                Drarovex.Interop.MessageCollection.IMessages messages =
                    new Drarovex.Interop.MessageCollection.MessagesClass();

                // The note about missing translation units goes into the collection before the
                // verifier runs. An XmlException from a malformed file propagates out of Verify.
                CheckForTranslationUnits(bilingualFilePath, messages);

                // call Tag Verifier on the document
                verify.Verify(doc, messages as Drarovex.Interop.MessageCollection.Messages);

                // plug-in cleanup
                if (null != plug_in) {
                    plug_in.OnDisconnection(false);
                    plug_in = null;
                }
                // ReleaseComObject throws ArgumentException for non-COM objects, hence the guard;
                // it frees the COM object now instead of waiting for finalization.
                if (Marshal.IsComObject(verify)) {
                    Marshal.ReleaseComObject(verify);
                }
                verify = null;

                return messages;
            }
        }

        public bool IsFileSupported(string bilingualFilePath, string targetFilePath, string sourceFilePath)
        {
            // Example: "D:\a\File.TTX" gives ".TTX", lowered to ".ttx", so true; "x.ttx.bak" gives
            // ".bak", so false. Null or empty paths return false before GetExtension is called.
            return (bilingualFilePath != null && bilingualFilePath.Length > 0
                && Path.GetExtension(bilingualFilePath).ToLower().EndsWith(".ttx"));
        }

        #endregion

        #region Private Code

        private void ParseTtxHeader(string bilingualFilePath, out string settingsFilePath,
            out teOriginalFileType fileType)
        {
            // Defaults are set first so both out values are valid even when an exception leaves
            // the try block early.
            settingsFilePath = null;
            fileType = teOriginalFileType.teOFT_Unknown;

            IQuickConvert convert = null;
            try {
                convert = new QuickConvertClass();
                // ReadHeader must run before UserSettings is read, because the attributes come
                // from the parsed header.
                convert.ReadHeader(bilingualFilePath);

                // The relative path is resolved against the bilingual file's folder. For example,
                // "D:\jobs\a.ttx" with "..\set\x.ini" combines to "D:\jobs\..\set\x.ini", and
                // GetFullPath gives "D:\set\x.ini". If the stored path is absolute, Path.Combine
                // returns it unchanged.
                string fullpath =
                    Path.Combine(Path.GetDirectoryName(bilingualFilePath),
                        convert.UserSettings.attributes.SettingsRelativePath);

                string abspath = Path.GetFullPath(fullpath);

                // A path to a file that does not exist is dropped, leaving settingsFilePath null.
                if (File.Exists(abspath)) {
                    settingsFilePath = abspath;
                }

                switch (convert.UserSettings.attributes.DataType) {
                    case ttDataType.ttTTML:
                        fileType = teOriginalFileType.teOFT_TTML;
                        break;
                    case ttDataType.ttINX:
                        fileType = teOriginalFileType.teOFT_INX;
                        break;
                    case ttDataType.ttXML:
                        fileType = teOriginalFileType.teOFT_XML;
                        break;
                    case ttDataType.ttXLIFF:
                        fileType = teOriginalFileType.teOFT_XLIFF;
                        break;
                    case ttDataType.ttXLZ:
                        fileType = teOriginalFileType.teOFT_XLZ;
                        break;
                    case ttDataType.ttSDLPPX:
                        fileType = teOriginalFileType.teOFT_SDLPPX;
                        break;
                    case ttDataType.ttSTF:
                        fileType = teOriginalFileType.teOFT_STF;
                        break;
                    case ttDataType.ttCSV:
                        fileType = teOriginalFileType.teOFT_CSV;
                        break;
                    case ttDataType.ttDOC:
                        fileType = teOriginalFileType.teOFT_DOC;
                        break;
                    case ttDataType.ttRTF:
                        fileType = teOriginalFileType.teOFT_RTF;
                        break;
                    case ttDataType.ttTXML:
                        fileType = teOriginalFileType.teOFT_TXML;
                        break;
                    // HTML, SGML and any data type without a case leave fileType at teOFT_Unknown.
                    case ttDataType.ttHTML:
                        break;
                    case ttDataType.ttSGML:
                        break;
                }
            }
            catch(Exception) {}
            finally {
                // Runs in finally, so the converter is released on success and on failure alike.
                if (convert != null && Marshal.IsComObject(convert)) {
                    Marshal.ReleaseComObject(convert);
                }
            }
        }

        private void CheckForTranslationUnits(string bilingualFilePath, Drarovex.Interop.MessageCollection.IMessages messages)
        {
            bool foundTranslationUnit = false;
            using (XmlTextReader r = new XmlTextReader(bilingualFilePath))
            {
                // With no resolver, external DTDs and entities are not fetched while the file is
                // read.
                r.XmlResolver = null;
                while (r.Read())
                {
                    // The name test is an exact, case-sensitive comparison that includes any
                    // prefix, and the loop stops at the first match, so only the start of the file
                    // up to the first Tu is read.
                    if ((r.NodeType == XmlNodeType.Element)
                        && (r.Name == "Tu"))
                    {
                        foundTranslationUnit = true;
                        break;
                    }
                }
            }
            // Added at information level only when no Tu element was found; the other location and
            // segment arguments are zero or null.
            if(!foundTranslationUnit)
                messages.Add(StringResources.Verifier_NoTranslationUnitsInFile,
                    null, Drarovex.Interop.MessageCollection.teErrorLevel.teInformation, 100,
                    null, 0, 0, 0, 0, Drarovex.Interop.MessageCollection.teLocationType.teLocationTypeBilingualFile,
                    Drarovex.Interop.MessageCollection.teSegmentReference.teSegmentReferenceText);
        }
        #endregion Private Code
    }
}
