/*
 * Converts a chart series name, using the inherited mSeries field rather than a shape loaded
 * through SetShape. Going forward, the name is sent as text between serie start and end tags.
 * Going backward, the collection's main tag body replaces the series name.
 */
using System;
using Drarovex.Interop.FilterFrameworkComApi;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.Shared;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    class ShapeWrapperSeries : ShapeWrapper
    {
        #region Constructor

        internal ShapeWrapperSeries()
        {
            mShapeType = ShapeType.serie;
        }

        #endregion

        internal override void DoForwardConversion(IEvents output)
        {
            var docElem = EDocElement.CreateShapeStartTag(ShapeType.serie);
            docElem.SendOut(output);
            // If this throws, the serie start tag has already been sent and the end tag is not.
            this.ProcessSeries(output);
            docElem = EDocElement.CreateShapeEndTag(ShapeType.serie);
            docElem.SendOut(output);
        }

        private void ProcessSeries(IEvents output)
        {
            try
            {
                DocElementExternal.ProcessText(mSeries.Name, output);
            }
            catch (Exception e)
            {
                throw new ServerApplicationConnectionException(e.Message, e);
            }
        }

        internal override void DoBackwardConversion(EDocElementCollection docElementCollection)
        {
            // The body is read outside the try, so an error from GetMainTagBody reaches the caller
            // unwrapped. Only the assignment to the series name is converted to
            // ServerApplicationConnectionException.
            string strMainTagBody = docElementCollection.GetMainTagBody();
            try
            {
                mSeries.Name = strMainTagBody;
            }
            catch (Exception e)
            {
                throw new ServerApplicationConnectionException(e.Message, e);
            }
        }
    }
}
