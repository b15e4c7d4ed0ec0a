/*
 * Converts a cell that carries a hyperlink, reading and writing only the first entry of the
 * range's Hyperlinks collection. Forward conversion nests hyperlink tags inside cell tags. Inside
 * them it emits, in this order, the display text with its formatting, the address, an email
 * subject and, on version 9 or later, a screen tip. Backward conversion writes the first
 * hyperlink-text collection back as the cell's text. It then takes the address, screen tip and
 * email subject out of the main tag body and writes each one to the first hyperlink. mAddress
 * carries the formatted address from ProcessAddress to ProcessEmailSubject.
 */
namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    #region Using Directives
    using System.Collections;

    using Drarovex.Interop.FilterFrameworkComApi;
    using Drarovex.Filters.PlugIns.Excel.Shared;
    using Drarovex.Filters.PlugIns.Excel.InternalSettings;
    #endregion
    internal class ShapeWrapperCellHyperlink : ShapeWrapper
    {
        /// <summary>
        /// Holds the address last emitted by ProcessAddress and stays empty until that method runs.
        /// </summary>
        private string mAddress = "";
        //Constructors
        internal ShapeWrapperCellHyperlink()
        {
            mShapeType = ShapeType.hyperlink;
        }

        //Processes forward conversion
        internal override void DoForwardConversion(IEvents output)
        {
            SetCell();

            // The outer tag uses ShapeType.cell, so the stream shows a cell element that contains
            // the hyperlink element.
            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.cell);
            de.SendOut(output);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.hyperlink);
            de.SendOut(output);

            ProcessHyperlink(output);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.hyperlink);
            de.SendOut(output);

            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.cell);
            de.SendOut(output);

        }

        private void ProcessHyperlink(IEvents output)
        {
            // ProcessAddress must run before ProcessEmailSubject, because the subject step
            // compares its value against mAddress, which ProcessAddress sets.
            ProcessTextHyperText(output, this.mParserWriterSettings);
            ProcessAddress(output);
            ProcessEmailSubject(output);
            ProcessTip(output);
        }

        private void ProcessEmailSubject(IEvents output)
        {
            Drarovex.Interop.Excel.Hyperlinks links = null;
            Drarovex.Interop.Excel.Hyperlink link = null;

            try
            {
                links = mRange.Hyperlinks;
                // Hyperlinks collections are indexed from 1, so this takes the first link only.
                link = links[1];

                if (link.EmailSubject != null && link.EmailSubject != "")
                {
                    string sEmailsub = link.EmailSubject;
                    // A subject equal to the address that was already emitted is not written a
                    // second time.
                    if (mAddress == sEmailsub)
                        return;

                    Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.emailsubject);
                    de.SendOut(output);
                    DocElementExternal.ProcessText(sEmailsub, output);
                    de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.emailsubject);
                    de.SendOut(output);
                }
            }
            catch
            {
                // Failures here are not rethrown: the links are released and the email subject is
                // left out of the output.
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }
            finally
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }
        }

        /// <summary>
        /// Strips the query part from mailto addresses: "mailto:x?subject=y" becomes "mailto:x".
        /// Text without "mailto:" or without "?" comes back unchanged. The "?" is searched from the
        /// start of the string, not from after the prefix. A null argument makes IndexOf throw.
        /// </summary>
        internal static string FormatAddress(string sText)
        {
            string mailto = "mailto:";
            int iIndex = sText.IndexOf(mailto);
            if (iIndex == -1)
                return sText;
            string questionmark = "?";
            iIndex = sText.IndexOf(questionmark);
            if (iIndex == -1)
                return sText;
            sText = sText.Substring(0, iIndex);
            return sText;
        }

        private void ProcessAddress(IEvents output)
        {
            Drarovex.Interop.Excel.Hyperlinks links = null;
            Drarovex.Interop.Excel.Hyperlink link = null;
            try
            {
                links = mRange.Hyperlinks;
                link = links[1];
                string sText = link.Address;
                // Falls back to SubAddress when Address is null or empty; BackHyperlinkAddress
                // makes the same choice when writing back.
                if (sText == null || sText == "")
                    sText = link.SubAddress;
                sText = FormatAddress(sText);
                // Stored here for the duplicate check in ProcessEmailSubject.
                mAddress = sText;
                Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.address);
                de.SendOut(output);
                DocElementExternal.ProcessText(sText, output);
                de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.address);
                de.SendOut(output);
            }
            catch (System.Exception e)
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }

        }

        /// <summary>
        /// The version is compared as a number: below 9, nothing is emitted and no screentip
        /// element appears.
        /// </summary>
        private void ProcessTip(IEvents output)
        {
            //Screen tips only supported in versions 9.0 and above
            if (ExcelWrapper.GetVersion(mRange) >= 9)
                ProcessHyperlinkScreenTip(mRange, output);
        }

        /// <summary>
        /// Handles font and text the same way as a plain cell, but wraps them in text tags so that
        /// the display text stays apart from the address and the other hyperlink parts.
        /// </summary>
        private void ProcessTextHyperText(IEvents output, ParserWriterSettings parserWriterSettings)
        {
            Drarovex.Filters.PlugIns.OfficeCore.DocElements.DocElement de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeStartTag(ShapeType.text);
            de.SendOut(output);
            string stext = ""; 
            Drarovex.Interop.Excel.Font fm = null;
            
            try
            {
                fm = mRange.Font;
                Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper fmWrapper = new Filters.PlugIns.Excel.Shared.EFormattingWrapper(fm);
                // The Font object is released once the wrapper exists; the later steps use
                // fmWrapper.
                ExcelWrapper.Release(fm);
                stext = GetTextFromCell(mRange);
                ProcessTextFormat(mRange, output, fmWrapper, stext, parserWriterSettings);
            }
            catch (System.Exception e)
            {
                if (fm != null)
                    ExcelWrapper.Release(fm);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }

            // Reached only when no exception was thrown, so the text end tag is not emitted on
            // failure.
            de = Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElement.CreateShapeEndTag(ShapeType.text);
            de.SendOut(output);
        }

        //Processes backward conversion
        internal override void DoBackwardConversion(Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection docElementCollection)
        {
            SetCell();

            // Only the first hyperlink-text collection is used. If there is none, the empty
            // collection created below is passed to WriteFontText.
            IEnumerator htEnumerator = docElementCollection.GetDocElementHyperlinkTextEnumerator();
            Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection collection = new Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection();
            if (htEnumerator.MoveNext())
                collection = (Drarovex.Filters.PlugIns.Excel.EDocElements.EDocElementCollection)htEnumerator.Current;

            // Drops the first and last elements, the opening and ending tags, only when something
            // lies between them. A collection of 5 becomes 3, while a collection of 2 or fewer is
            // left as it is.
            if (collection.Count > 2)
            //opening and ending tags
            {
                collection.RemoveAt(0);
                collection.RemoveAt(collection.Count - 1);
            }

            Drarovex.Filters.PlugIns.Excel.Shared.EFormattingWrapper.WriteFontText(mRange, collection);

            //Backs Address
            string sMainTag = docElementCollection.GetMainTagBody();
            // Each Back method returns early on an empty string, so an empty result leaves that
            // hyperlink property unchanged.
            string sAddress = ShapeWrapperBase.RemoveShapeTag(sMainTag, ShapeType.address);
            BackHyperlinkAddress(sAddress);

            string sScreenTip = ShapeWrapperBase.RemoveShapeTag(sMainTag, ShapeType.screentip);
            BackHyperlinkScreenTip(sScreenTip);

            string sEmailsub = ShapeWrapperBase.RemoveShapeTag(sMainTag, ShapeType.emailsubject);
            BackEmailSubject(sEmailsub);
        }

        private void BackEmailSubject(string sEmailsub)
        {
            if (sEmailsub == "")
                return;

            Drarovex.Interop.Excel.Hyperlinks links = null;
            Drarovex.Interop.Excel.Hyperlink link = null;

            try
            {
                links = mRange.Hyperlinks;
                link = links[1];

                try
                {
                    // The subject is written only when the link already reports a non-null
                    // EmailSubject.
                    if (link.EmailSubject != null)
                        link.EmailSubject = sEmailsub;
                }
                catch
                {//Work around for Excel issue: it can not add email subject in Japanese environment.
                    //By this try...catch blocks to avoid it thrown out exception.
                }
            }
            catch (System.Exception e)
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
                // Failures in getting the link are wrapped and rethrown; failures in setting the
                // subject were already absorbed by the inner catch.
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }
        }

        internal void BackHyperlinkAddress(string sAdd)
        {
            if (sAdd == "")
                return;

            Drarovex.Interop.Excel.Hyperlinks links = null;
            Drarovex.Interop.Excel.Hyperlink link = null;

            try
            {
                links = mRange.Hyperlinks;
                link = links[1];
                string sBaseAddress = link.Address;

                // Mirrors ProcessAddress: if the link has no Address, the text goes to SubAddress;
                // otherwise it replaces Address.
                if (sBaseAddress == null || sBaseAddress == "")
                    link.SubAddress = sAdd;
                else
                    link.Address = sAdd;
            }
            catch (System.Exception e)
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }
        }

        /// <summary>
        /// Sets the screen tip on the first hyperlink. An empty string leaves the tip unchanged,
        /// and any interop failure is rethrown as ServerApplicationConnectionException.
        /// </summary>
        internal void BackHyperlinkScreenTip(string sScreenTip)
        {
            if (sScreenTip == "")
                return;

            Drarovex.Interop.Excel.Hyperlinks links = null;
            Drarovex.Interop.Excel.Hyperlink link = null;

            try
            {
                links = mRange.Hyperlinks;
                link = links[1];
                link.ScreenTip = sScreenTip;
            }
            catch (System.Exception e)
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
                throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                ExcelWrapper.Release(links);
                ExcelWrapper.Release(link);
            }
        }

        private void BackText(string sText)
        {
        
        }
    }
}
