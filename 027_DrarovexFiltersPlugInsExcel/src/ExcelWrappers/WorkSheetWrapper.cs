/*
 * Wraps one sheet of a workbook, found again by its stored collection index on each call, and
 * converts it in both directions. DoForwardConversion opens the sheet and builds a
 * ShapeWrapperCollection for it. It then emits a worksheet start tag, the sheet name wrapped in
 * name tags, each shape's forward output and a worksheet end tag. DoBackwardConversion first
 * checks the sheet type against the tagged document. It then pairs the sheet's shapes with the
 * document's shape tag collections in order and renames the sheet from the document's name tags.
 * For chart sheets, both directions switch off SizeWithWindow and replace surface chart types with
 * xl3DArea while shapes are built, then restore the saved values.
 */
using System;
using Drarovex.Filters.PlugIns.OfficeCore.DocElements;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Marshal=System.Runtime.InteropServices.Marshal;
using Shared=Drarovex.Filters.PlugIns.Excel.Shared;
using System.Collections;
using Application = Drarovex.Interop.Excel.Application;
using _Workbook = Drarovex.Interop.Excel._Workbook;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
	
	/// <summary>
	/// Áä¶Ô¹¤×÷±íµÄ»ù´¡ÀàºÍ°ü×°Àà
	/// </summary>
	internal class WorkSheetWrapper : IDisposable
	{
		
		#region private variables

		/// <summary>
		/// Passed unchanged to every ShapeWrapperCollection this wrapper builds.
		/// </summary>
		private ParserWriterSettings mParserWriterSettings;

		//ÔÙ´òÃµ±£ÀíÖ®Ç°£¬ÔÚ¹¤×÷ÊéÖÐÖ¸Ïò¸Ã¹¤×÷±íµÄË÷Òý
		private int mOriginalCollectionIndex;

		//¹¤×÷±íÀàÐÍ
		private WorkSheetType mWorkSheetType;
		
		//¹¤×÷Êé
		private _Workbook mWorkBook;

		/// <summary>
		/// The text sent between the name tags in forward conversion; SetSheetName renames the
		/// workbook sheet but does not update this field.
		/// </summary>
		private string mName; 

		#endregion
		
        #region constructor methods

		/// <summary>
		/// ¹¤×÷±í°ü×°ÀàµÄ¹¹Ô캯Êý
		/// </summary>
		/// <param name="parserWriterSettings">Õâ¸ö¹¤×÷±í²¿·Ö°üº¬ÁËÐèÒª´¦ÀíµÄÉèÖÃ£¬°üÀ¨²¿·ÖÇ°¶Ë¿Éµ÷ÕûµÄÉèÖÃ£¬ºÍÃ»ÓÐÉèÖÃ½çÃæµÄÏà¹ØÉèÖÃ</param>
		/// <param name="workbook">Áä¶Ô¹¤×÷±íËùÔÚµÄ¹¤×÷Êé</param>
		/// <param name="workSheetType">¹¤×÷±íÀàÐÍ</param>
		/// <returns>¹¤×÷±í°ü×°ÀàµÄÒ»¸öÊµÀý</returns>
		internal WorkSheetWrapper(ParserWriterSettings parserWriterSettings,_Workbook workbook,WorkSheetType workSheetType,string name):this(parserWriterSettings,workbook,workSheetType,0,name)
		{
		}
		
		/// <summary>
		/// ¹¤×÷±í°ü×°ÀàµÄ¹¹Ô캯Êý
		/// </summary>
		/// <param name="parserWriterSettings">Õâ¸ö¹¤×÷±í²¿·Ö°üº¬ÁËÐèÒª´¦ÀíµÄÉèÖÃ£¬°üÀ¨²¿·ÖÇ°¶Ë¿Éµ÷ÕûµÄÉèÖÃ£¬ºÍÃ»ÓÐÉèÖÃ½çÃæµÄÏà¹ØÉèÖÃ</param>
		/// <param name="workbook">Áä¶Ô¹¤×÷±íËùÔÚµÄ¹¤×÷Êé</param>
		/// <param name="workSheetType">¹¤×÷±íÀàÐÍ</param>
		/// <param name="orginalCollectionIndex">ÔÙ´òÃµ±£ÀíÖ®Ç°£¬ÔÚ¹¤×÷ÊéÖÐÖ¸Ïò¸Ã¹¤×÷±íµÄË÷Òý</param>
		/// <returns>¹¤×÷±í°ü×°ÀàµÄÒ»¸öÊµÀý</returns>
		internal WorkSheetWrapper(ParserWriterSettings parserWriterSettings,_Workbook workbook,WorkSheetType workSheetType,int originalCollectionIndex, string name)
		{
			// The constructor only stores values and makes no COM calls. The sheet is looked up by
			// mOriginalCollectionIndex each time a conversion runs, so that index must still point
			// at the same sheet then. The shorter constructor stores 0 as the index.
			mParserWriterSettings = parserWriterSettings;
			mWorkBook = workbook;
			mWorkSheetType = workSheetType;
			mOriginalCollectionIndex = originalCollectionIndex;
			mName = name;
		}
		
		#endregion

        #region dispose methods

		/// <summary>
		/// Nothing to free here: no COM object is kept in a field, because each conversion fetches
		/// the sheet itself.
		/// </summary>
		void IDisposable.Dispose()
		{
		}
		
		#endregion

        #region interface properties

		internal int OriginalCollectionIndex
		{
			get { return mOriginalCollectionIndex; }
		}

		internal WorkSheetType WorkSheetType
		{
			get { return mWorkSheetType; }
		}

		#endregion

		#region interface methods

		/// <summary>
		/// ÊµÏÖÕý¹ý³Ì
		/// </summary>
		/// <param name="output">Êä³ö¶ÔÏó</param>
		internal void DoForwardConversion(Drarovex.Interop.FilterFrameworkComApi.IEvents output, _Workbook wb, Application ap, ArrayList pivtableDatas, ExcelVersionType excelVersionType)
		{
			// Stays null if GetShapeWrapperCollection throws; the Dispose calls on it sit inside
			// catch blocks.
			ShapeWrapperCollection shapeWrapperCollection = null;
            
            object workSheet = null;

            // These flags record which chart settings were changed, so that only those are written
            // back. chartType holds the original chart type once it has been read.
            bool isSetToAreaChart = false;
            bool isSizeWithWindow = false;
            bool isSetSizeWithWindow = false;
            Drarovex.Interop.Excel.XlChartType chartType = Drarovex.Interop.Excel.XlChartType.xl3DArea;

			try
			{
				// The sheet comes back as a plain object and is cast to _Chart only when
				// mWorkSheetType says it is a chart sheet.
				workSheet = ExcelWrapper.GetWorkSheet(mWorkBook,mOriginalCollectionIndex);
                if (mWorkSheetType == WorkSheetType.chartsheet)
                {
                    //Ô¤±£´æÍ¼±í´óÐ¡×´Ì¬£¬²¢¸ü¸ÄÎªÍ¼±í´óÐ¡¸ß¶ÈÒÀÀµÓÚÍ¼±í¸ñÎªfalse£¬ÒÔ·ÀÖ¹¸´Ô­Ê±³ö´í
                    isSizeWithWindow = ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow;
                    // SizeWithWindow is written only when it was true, and isSetSizeWithWindow
                    // remembers that. The restore steps below then touch the property only in that
                    // case.
                    if (isSizeWithWindow == true)
                    {
                        ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = false;
                        isSetSizeWithWindow = true;
                    }
                    chartType = ((Drarovex.Interop.Excel._Chart)workSheet).ChartType;
                    // Any of the four surface types is switched to xl3DArea while the shapes are
                    // built and converted. The original type kept in chartType is written back
                    // afterwards.
                    if (
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurface ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceTopView ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceTopViewWireframe ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceWireframe
                        )
                    {
                        isSetToAreaChart = true;
                        ((Drarovex.Interop.Excel._Chart)workSheet).ChartType = Drarovex.Interop.Excel.XlChartType.xl3DArea;
                    }
                }
				// The sheet's context description, e.g. "chartsheet:3", is handed down so shapes
				// can name their sheet.
				shapeWrapperCollection = this.GetShapeWrapperCollection(workSheet,wb,ap, pivtableDatas, this.GetContextDescription(), excelVersionType);
				
				// Must run while the chart is still in its temporary state, because the shapes
				// read the chart while emitting.
				DoWorkSheetForwardConversion(shapeWrapperCollection, output);

                // The chart type is restored before SizeWithWindow, in the reverse order of the
                // changes above.
                if (isSetToAreaChart)
                {
                    ((Drarovex.Interop.Excel._Chart)workSheet).ChartType = chartType;
                }
                if (mWorkSheetType == WorkSheetType.chartsheet)
                {
                    if (isSetSizeWithWindow == true)
                    {
                        // A failure while restoring SizeWithWindow is ignored here, so that output
                        // already sent is not reported as a failed conversion.
                        try
                        {
                            ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = isSizeWithWindow;
                        }
                        catch
                        {
                        }
                    }
                }

                // The sheet's COM reference is released here only when it has no shapes; with
                // shapes, this method does not release it on success.
                if (shapeWrapperCollection.Count == 0)
                {
                    ExcelWrapper.Release(workSheet);
                    workSheet = null;
                }
			}
			catch (Exception e)
			{
                // On failure the saved SizeWithWindow is put back and the sheet released. The
                // error is then rethrown with its message kept and the original exception attached
                // as the inner exception.
                try
                {
                    if (mWorkSheetType == WorkSheetType.chartsheet)
                    {
                        if (isSetSizeWithWindow == true)
                        {
                            ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = isSizeWithWindow;
                        }
                    }
                    ExcelWrapper.Release(workSheet);
                    ((IDisposable)shapeWrapperCollection).Dispose();
                }
                catch 
                {
                    ExcelWrapper.Release(workSheet);
                }
                throw new ServerApplicationConnectionException(e.Message, e);
			}
			finally
			{
                // Runs after success and after failure; errors from disposing are ignored.
                try{
				    ((IDisposable)shapeWrapperCollection).Dispose();
                }
                catch
                {
                }
			}
		}

        /// <summary>
        /// ÊµÏÖ·´¹ý³Ì£¬²¢¸ü¸Ä¹¤×÷Êé¶Ô¸¸ÀàµÄÒýÓÃ
        /// </summary>
        /// <param name="docElementCollection">Éý¼¶Ç°£ºÎÄµµÔªËØ¼¯ºÏ¶ÔÏó
        /// Éý¼¶ºó£º¼¼ÊõÉÏÓ¦Îª¹¤×÷±í¼¯ºÏ¶ÔÏó</param>
        /// <returns>·µ»ØÊÇ·ñ»¹Óè±£ÁôµÄ¹¤×÷±í</returns>
        internal bool DoBackwardConversion( EDocElementCollection docElementCollection,_Workbook wb, Application ap, ArrayList pivtableDatas, ExcelVersionType excelVersionType)
        {
            ShapeWrapperCollection shapeWrapperCollection = null;
            
            object workSheet = null;

            bool isSetToAreaChart = false;
            bool isSizeWithWindow = false;
            bool isSetSizeWithWindow = false;
            Drarovex.Interop.Excel.XlChartType chartType = Drarovex.Interop.Excel.XlChartType.xl3DArea;

            try
            {
                // Throws DocumentStructureException before the sheet is opened, so a type mismatch
                // needs no chart restore.
                IsWorkSheetTypeOK(docElementCollection);

                workSheet = ExcelWrapper.GetWorkSheet(mWorkBook,mOriginalCollectionIndex);

                if (mWorkSheetType == WorkSheetType.chartsheet)
                {
                    //Ô¤±£´æÍ¼±í´óÐ¡×´Ì¬£¬²¢¸ü¸ÄÎªÍ¼±í´óÐ¡¸ß¶ÈÒÀÀµÓÚÍ¼±í¸ñÎªfalse£¬ÒÔ·ÀÖ¹¸´Ô­Ê±³ö´í
                    isSizeWithWindow = ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow;
                    if (isSizeWithWindow == true)
                    {
                        ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = false;
                        isSetSizeWithWindow = true;
                    }
                    chartType = ((Drarovex.Interop.Excel._Chart)workSheet).ChartType;
                    if (
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurface ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceTopView ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceTopViewWireframe ||
                        chartType == Drarovex.Interop.Excel.XlChartType.xlSurfaceWireframe
                        )
                    {
                        isSetToAreaChart = true;
                        ((Drarovex.Interop.Excel._Chart)workSheet).ChartType = Drarovex.Interop.Excel.XlChartType.xl3DArea;
                    }
                }

                try
                {

                    shapeWrapperCollection = this.GetShapeWrapperCollection(workSheet,wb,ap, pivtableDatas, this.GetContextDescription(), excelVersionType);
                    
                    // With no shapes the sheet is released at once, and the pairing loop below
                    // runs zero times.
                    if (shapeWrapperCollection.Count == 0)
                    {
                        ExcelWrapper.Release(workSheet);
                    }

                    // The enumerator yields one EDocElementCollection for each shape tag of this
                    // sheet in the document.
                    IEnumerator enum2Document = docElementCollection.GetDocElementShapeEnumerator(); // one worksheet will have more than one shape tag
                    bool moveNextSucceeded = enum2Document.MoveNext();
                    int i = 0;
                    int maxShapeWrapperCollectionCount = shapeWrapperCollection.Count;
                    // Shapes and shape tags are paired by position, and the loop stops when either
                    // runs out. With 3 shapes and 2 tags it ends at i = 2 with no tag left, so the
                    // third shape goes to the check below. With 2 shapes and 3 tags it ends at i =
                    // 2 with a tag left, so the check after that throws.
                    while (moveNextSucceeded && i < maxShapeWrapperCollectionCount)
                    {
                        try
                        {
                            // i is advanced as the shape is fetched, so a null entry still uses up
                            // one tag without applying it.
                            ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i++);
                            if (shapeWrapper != null)
                                shapeWrapper.DoBackwardConversion(ExcelHelper.GetInternalCollection((EDocElementCollection)enum2Document.Current));
                        }
                        catch (Exception e)
                        {
                            throw new ServerApplicationConnectionException(e.Message, e);
                        }
                        moveNextSucceeded = enum2Document.MoveNext();
                    }

                    // Only the first unpaired shape is inspected. If it is a chart shape, group or
                    // diagram it may have no tag; any other type throws.
                    if (i < maxShapeWrapperCollectionCount)
                    {
                        //²»ÊÇÍ¼±í£¬ÊÇÏÈÇ°ÈÎÎñFontend¹ØÏµ»òÕßÎÄµµ½á¹¹/Ê±¼äÏà¹Ø²»Í¬
                        ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i);
                        if (shapeWrapper.ShapeType != ShapeType.chartshape
                            && shapeWrapper.ShapeType != ShapeType.group
                            && shapeWrapper.ShapeType != ShapeType.diagram
                            )
                        {
                            throw new DocumentStructureException(shapeWrapper.GetContextDescription() + " from " + GetContextDescription() + " does not exist in DRAROVEXTag document.\r\nPlease check if the structure of DRAROVEXTag document or the workbook was changed.");
                        }
                    }

                    // A tag left over means the document has more shapes than the sheet.
                    if (moveNextSucceeded)
                    {
                        throw new DocumentStructureException(((EDocElementCollection)enum2Document.Current).GetContextDescription() + " from " + GetContextDescription() + " does not exist in sheet.\r\nPlease check if the structure of DRAROVEXTag document or the workbook was changed.");
                    }

                    // The rename comes after every shape has been converted back, so a structure
                    // error leaves the sheet name unchanged.
                    SetSheetNameByEDocElementCollection(docElementCollection);


                    if (isSetToAreaChart)
                    {
                        ((Drarovex.Interop.Excel._Chart)workSheet).ChartType = chartType;
                    }

                    if (mWorkSheetType == WorkSheetType.chartsheet)
                    {
                        if (isSetSizeWithWindow == true)
                        {
                            try
                            {
                                ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = isSizeWithWindow;
                            }
                            catch
                            {
                            }
                        }
                    }
                    
                }
                catch (Exception e)
                {
                    // Restores, disposes and releases before wrapping. The outer handler below
                    // catches this wrapped exception and wraps it once more.
                    if (mWorkSheetType == WorkSheetType.chartsheet)
                    {
                        if (isSetSizeWithWindow == true)
                        {
                            try
                            {
                                ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = isSizeWithWindow;
                            }
                            catch
                            {
                            }
                        }
                    }
                    if (shapeWrapperCollection != null)
                        ((IDisposable)shapeWrapperCollection).Dispose();

                    ExcelWrapper.Release(workSheet);

                    throw new ServerApplicationConnectionException(e.Message, e);
                }
            }
            catch (Exception e)
            {
                if (mWorkSheetType == WorkSheetType.chartsheet)
                {
                    if (isSetSizeWithWindow == true)
                    {
                        try
                        {
                            ((Drarovex.Interop.Excel._Chart)workSheet).SizeWithWindow = isSizeWithWindow;
                        }
                        catch
                        {
                        }
                    }
                }
                if (shapeWrapperCollection != null)
                    ((IDisposable)shapeWrapperCollection).Dispose();

                ExcelWrapper.Release(workSheet);

                throw new ServerApplicationConnectionException(e.Message, e);
            }
            finally
            {
                // Disposes the collection on every path that got as far as building it.
                if (shapeWrapperCollection != null)
                    ((IDisposable)shapeWrapperCollection).Dispose();
            }

            // Returns true whenever it returns; every failure is reported only as an exception.
            return true;
        }

        //ÓÉÓÚÃüÃûÑ¡ÏîµÄÊ¹ÓÃ£¬ËùÒÔÌáÐýÁËWorkBook.DoBackWardconversionµÄÒ»²¿·ÖÉÏÀ´Ö±½ÓÊ¹ÓÃ
        internal void SetSheetNameByEDocElementCollection(EDocElementCollection docElementCollection)
        {
            // Only the first name collection is used. Its first and last elements are removed,
            // which changes the caller's collection. The text of the remaining text elements is
            // then joined. For example, [x, text "Q1 ", text "Sales", y] becomes "Q1 Sales".
            IEnumerator enum2Document = docElementCollection.GetDocElementNameEnumerator();
            if (enum2Document.MoveNext())
            {
                EDocElementCollection name = (EDocElementCollection)enum2Document.Current;
                name.RemoveAt(0);
                name.RemoveAt(name.Count - 1);
                int count = name.Count; 
                string tmp = "";
                for (int i = 0; i < count; i++)
                {
                    EDocElement docElement = name[i];
                    if (docElement.IsText())
                    {
                        tmp += docElement.TextProperties.Text;
                    }
                }
                // An empty result leaves the sheet name as it is.
                if (tmp != "")
                    SetSheetName(tmp);
            }
        }
        internal string GetSheetNameFromEDocElementCollection(EDocElementCollection docElementCollection)
        {
            // Unlike SetSheetNameByEDocElementCollection, this removes nothing and returns only
            // the first text element's text, or "" when there is none.
            string returnValue = "";

            IEnumerator enum2Document = docElementCollection.GetDocElementNameEnumerator();
            if (enum2Document.MoveNext())
            {
                EDocElementCollection name = (EDocElementCollection)enum2Document.Current;
                int count = name.Count; 
                for (int i = 0; i < count; i++)
                {
                    EDocElement docElement = name[i];
                    if (docElement.IsText())
                    {
                        returnValue = docElement.TextProperties.Text;
                        return returnValue;
                    }
                }
            }
            return returnValue;

        }

        /// <summary>
        /// ¼ì²éÊÇ·ñ»¹Óè±£ÁôµÄ¹¤×÷±í£¨½öÓÃÓÚWorkBook.cs¼ä½Ó¼õÉÙ¹¤×÷±í£©
        /// </summary>
        /// <param name="docElementCollection">Éý¼¶Ç°£ºÎÄµµÔªËØ¼¯ºÏ¶ÔÏó
        /// Éý¼¶ºó£º¼¼ÊõÉÏÓ¦Îª¹¤×÷±í¼¯ºÏ¶ÔÏóÖÐµÄÃûÐÎ¿é</param>
        /// <returns>·µ»ØÊÇ·ñ»¹Óè±£ÁôµÄ¹¤×÷±í</returns>
        internal bool CheckForBackwardConversion(EDocElementCollection docElementCollection,_Workbook wb, Application ap, int sheetCollectionIndex)
        {
            // The result depends only on whether the given index equals this wrapper's stored
            // index.
            if (sheetCollectionIndex == this.mOriginalCollectionIndex)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// ×¢Òâ£ºÃÎÐÇ½«À´Èç¹û²®Ê¿ÂÛÎÄÌÖÂÛÈÏÎªÓÐá¯Ó±£¬¿ÉÒÔ¸ü¸Ä¸ÃÍ¨¸æÉñÆÊËï·¨ÒÔ½â¾öÎÊÌâ¡£
        /// ÈôÏÖÔÚ¸ü¸ÄÖ®£¬²»ÓÃÏàÓ¦µÄenum2Document.MoveNextº¯Êý£¬·ñÔòÒÔºó»¹Òª¸üÐÂ¡£
        /// </summary>
        /// <returns>¹¤×÷±í°üº¬µÄTRADOS¹¹¼þµÄÃèÊö</returns>
        internal string GetContextDescription()
        {
            // Type name plus index; a chart sheet at index 3 gives "chartsheet:3". It is used in
            // error messages and passed to the shape collection.
            return mWorkSheetType.ToString() + ":" + mOriginalCollectionIndex.ToString();
        }

		#endregion

		#region private methods

        /// <summary>
        /// ÊÇ·ñ¹¤×÷±íÀàÐÍÉý¼¶Ç°ºóÒ»ÖÂ£¬±»BackConversion·½·¨ÓÃÓÚÑéÖ¤Éý¼¶Ç°ºóÊÇ·ñÎªÍ¬Ò»ÎÄµµ£¬±¨´íÐÅÏ¢°üº¬µ±Ç°·½·¨ËùÊôµÄContext£¿
        /// </summary>
        /// <param name="docElementCollection">Éý¼¶Ç°·½·¨ÓÃÓÚÁÙÊ±Éý¼¶µÄ¹¤×÷±í¼¯ºÏ¶ÔÏó</param>
        /// <returns>ÀàÐÍÊÇ·ñÉý¼¶µÄÇ°ºóÒ»ÖÂ</returns>
        private bool IsWorkSheetTypeOK(EDocElementCollection docElementCollection)
		{
            // The document's first sheet tag for this type must exist and must be a worksheet
            // start tag. Otherwise this throws, so the method never returns false.
            OfficeCore.DocElements.DocElement docElement = docElementCollection.GetFirstWorkSheetTag(this.mWorkSheetType);
            if (docElement == null || !((EDocElement)docElement).IsWorkSheetStart(this.mWorkSheetType))
			{
                throw new DocumentStructureException("Sheet types differ between documents (workbook - " + GetContextDescription() + ", DRAROVEXTag document - " + docElementCollection.GetContextDescription() + ").\r\nPlease check if the structure of DRAROVEXTag document or the workbook were changed.");
			}
			return true;
		}
	
        /// <summary>
        /// ´´½¨Ê®·ÖÖØÒªµÄ¹¤×÷±íÄÚ²¿°ü×°Ààshapes
        /// </summary>
        /// <returns>Ê®·ÖÖØÒªµÄshapes</returns>
        private ShapeWrapperCollection GetShapeWrapperCollection(object o, _Workbook wb, Application ap, ArrayList pivtableDatas, string sheetContextDescription, ExcelVersionType excelVersionType)
		{
			try
			{
                ShapeWrapperCollection shapes = null;

                // Both known types build the same collection; any other sheet type returns null.
                switch (mWorkSheetType)
				{
					case WorkSheetType.worksheet:
                        shapes = new ShapeWrapperCollection(mParserWriterSettings, o, this.mWorkSheetType, this.mOriginalCollectionIndex, wb, ap, pivtableDatas, sheetContextDescription, excelVersionType);
						break;
					case WorkSheetType.chartsheet:
                        shapes = new ShapeWrapperCollection(mParserWriterSettings, o, this.mWorkSheetType, this.mOriginalCollectionIndex, wb, ap, pivtableDatas, sheetContextDescription, excelVersionType);
                        break;
				}

				return shapes;
			}
			catch (Exception e)
			{
				// The sheet object passed in is released before the error is wrapped, so callers
				// receive no live reference from a failed build.
				ExcelWrapper.Release(o);
				throw new ServerApplicationConnectionException(e.Message, e);
			}
		}

        private string GetSheetName(string sName)
        {
            // Takes the text after "<name>" up to the next "<". "<name>Budget</name>" gives begin
            // 0 and end 12, so Substring(6, 6) is "Budget". Without a later "<" it takes the rest
            // of the string, and without "<name>" it returns the input unchanged.
            string flag = "<name>";
            int begin = sName.IndexOf(flag);
            if (begin != -1)
            {
                int end = sName.IndexOf("<", begin + 1);
                int flagLength = flag.Length;
                if (end == -1)
                {
                    return sName.Substring(begin + flagLength, sName.Length - begin - flagLength);
                }
                else
                {
                    return sName.Substring(begin + flagLength, end - begin - flagLength);
                }
            }
            else
            {
                return sName;
            }
        }
		private void SetSheetName(string sName)
		{
			Drarovex.Interop.Excel.Sheets workSheeArray = null;
            object workSheet = null;
			try
			{
                // Reads Sheets[mOriginalCollectionIndex] directly, and both COM objects are
                // released on success and on failure.
                workSheeArray = mWorkBook.Sheets;

                workSheet = workSheeArray.get_Item(mOriginalCollectionIndex);

                string sheetName = GetSheetName(sName);
				
                // A sheet of any other type is not renamed. If Excel rejects the name, the COM
                // error is wrapped below.
                switch (mWorkSheetType)
				{
					case WorkSheetType.chartsheet:
                        ((Drarovex.Interop.Excel._Chart)workSheet).Name = sheetName;

						break;
					case WorkSheetType.worksheet:
                        ((Drarovex.Interop.Excel._Worksheet)workSheet).Name = sheetName;
						break;
				}

                ExcelWrapper.Release(workSheeArray);
                ExcelWrapper.Release(workSheet);
            }
			catch (Exception e)
			{
                ExcelWrapper.Release(workSheeArray);
                ExcelWrapper.Release(workSheet);
                throw new ServerApplicationConnectionException(e.Message , e);
            }
		}
		
		/// <summary>
		/// ¹¤×÷±íµÄÕý¹ý³Ì¹¤×÷
		/// </summary>
		/// <param name="shapeWrapperCollection">¹¤×÷±í°üº¬µÄ°ü×°±íÐÎ¶ÔÏó¼¯ºÏ</param>
		/// <param name="output">Êä³ö¶ÔÏó</param>
		private void DoWorkSheetForwardConversion(ShapeWrapperCollection shapeWrapperCollection, Drarovex.Interop.FilterFrameworkComApi.IEvents output)
		{
			// Output order: worksheet start tag, name start tag, name text, name end tag, each
			// shape in collection order, worksheet end tag. Null entries are skipped.
			EDocElement eDocElement = EDocElement.CreateWorksheetStartTag(mWorkSheetType);
			eDocElement.SendOut(output);
			
            eDocElement = EDocElement.CreateNameStartTag();
            eDocElement.SendOut(output);

            Shared.DocElementExternal.ProcessText(mName, output);
			
			eDocElement = EDocElement.CreateNameEndTag();
			eDocElement.SendOut(output);

			int count = shapeWrapperCollection.Values.Count;
            for (int i = 0; i < count; i++)
            {
                ShapeWrapper shapeWrapper = (ShapeWrapper)shapeWrapperCollection.GetByIndex(i);
                if (shapeWrapper != null)
                    shapeWrapper.DoForwardConversion(output);
            }
			
			eDocElement = EDocElement.CreateWorksheetEndTag(mWorkSheetType);
			eDocElement.SendOut(output);
        }
        
        #endregion
    }
}
