/*
 * Converts a WordArt shape, reading and writing its text through the shape's text effect rather
 * than a TextFrame. Going forward, it loads the shape and sends its WordArt text between wordart
 * start and end tags. Going backward, it loads the shape again and passes its TextEffect to
 * WriteWordArtFontText together with the collection. Errors in either direction are rethrown as
 * ServerApplicationConnectionException.
 */
using System;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Xlsx = Drarovex.Interop.Excel;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperWordArt : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperWordArt()
        {
            mShapeType = ShapeType.wordart;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            SetShape();
            // Unlike the textbox, shape and option-button wrappers, no IsShapeOrdinaryType check
            // is made, so every WordArt shape emits its tags.
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.wordart);
            docElem.SendOut(output);
            ProcessWordArt(output);
            docElem = EDocElement.CreateShapeEndTag(ShapeType.wordart);
            docElem.SendOut(output);
        }

        private void ProcessWordArt(IEvents output)
        {
            try
            {
                // A failure here is wrapped after the start tag is out, and the end tag is then
                // not sent.
                EFormattingWrapper.ReadWordArtShapeText(mShape, output);
            }
            catch (Exception e)
            {
                throw new ServerApplicationConnectionException(e.Message, e);
            }
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            SetShape();

            Xlsx.TextEffectFormat objTextEffect = null;

            try
            {
                objTextEffect = mShape.TextEffect;

                EFormattingWrapper.WriteWordArtFontText(objTextEffect, docElementCollection);
            }
            catch (Exception e)
            {
                // On failure both the shape and its TextEffect are released before rethrowing. The
                // finally block releases the TextEffect on the success path as well.
                ExcelWrapper.Release(mShape);
                ExcelWrapper.Release(objTextEffect);
                throw new ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
               ExcelWrapper.Release(objTextEffect);
            }
        }
    }
}
