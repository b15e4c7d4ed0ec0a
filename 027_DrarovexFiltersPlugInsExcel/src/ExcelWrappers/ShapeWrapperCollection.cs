/*
 * Builds an ordered list of ShapeWrapper objects from a single Excel source through COM interop: a
 * worksheet, a chart sheet, an embedded chart, a diagram, or a group of shapes. Each constructor
 * stores the parser settings first, then walks its source. That can mean worksheet cells outside
 * pivot tables and drawing shapes, or chart titles, axis titles and series, or diagram nodes and
 * group members. Each item goes to a ShapeWrapper factory method; when a wrapper comes back, it is
 * inserted into this SortedList under a key class chosen from the order setting for that context,
 * so enumeration follows the configured order. Chart parts are first moved to small fixed offsets
 * from base coordinates, giving each kind its own position before it is keyed. Failures on single
 * items are mostly swallowed, and COM references are handed to ExcelWrapper.Release as each is
 * finished with.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Drarovex.Interop.Excel;

using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers.Values;

using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;

namespace Drarovex.Filters.PlugIns.Excel.ExcelWrappers
{
    ///////////////////////////////////////////////////////////////////
    class ShapeWrapperCollection : SortedList, IDisposable
    {
        /// <summary>
        /// Holds the order settings that every Add helper reads when it picks a key class. Each
        /// constructor assigns it before adding anything, because the helpers dereference it.
        /// </summary>
        private ParserWriterSettings mParserWriterSettings = null;

		// These are the "contract" around which shapes can be paragraphed in a chartsheet.
		private double mBaseLeft;
		/// <summary>
		/// mBaseLeft, mBaseRight and mBaseTop are set only by the constructor that takes a Chart,
		/// from its chart area widened by 0.01 on each side. The other constructors leave them at
		/// zero, so the Rename...Position methods called from those paths place chart parts at
		/// small offsets from zero.
		/// </summary>
		private double mBaseRight;
		private double mBaseTop;

		////////////////////////////////////////////////////////
		internal ShapeWrapperCollection(	ParserWriterSettings parserWriterSettings, object worksheet, 
											WorkSheetType workSheetType, int workSheetIndex, Drarovex.Interop.Excel._Workbook wb, 
											Drarovex.Interop.Excel.Application ap,
											ArrayList pivtableDatas, string sheetContextDescription, 
											ExcelVersionType excelVersionType)
		{
			// Both COM references start as null so that the catch and finally blocks can hand
			// whatever was obtained before a failure to ExcelWrapper.Release.
			Drarovex.Interop.Excel.Shapes shapes = null;
			Drarovex.Interop.Excel.Range cells = null;
			
			try
			{
				mParserWriterSettings = parserWriterSettings;

				// Chart sheets and worksheets take separate paths. Any other WorkSheetType skips
				// both branches and leaves the collection empty.
				if(workSheetType == WorkSheetType.chartsheet)
				{
					Chart sheet = worksheet as Chart;
					// A protected chart sheet stops the build. The DocumentStructureException
					// thrown here is inside the try, so the catch below rewraps it as a
					// ServerApplicationConnectionException that carries the same message with the
					// sheet name appended.
					if (	sheet.ProtectionMode
							|| sheet.ProtectContents
							|| sheet.ProtectDrawingObjects)
					{
						throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException("You cannot use this command on a protected sheet. To unprotect the sheet, use the Unprotect Sheet command (Tools menu, Protection submenu). You may be prompted for a password." + sheet.Name);
					}
					// Check Pivot Layout
					bool pivot = false;
					// Reading PivotLayout can throw. Any exception is ignored and the chart is
					// treated as a plain chart. A non-null layout marks a pivot chart, which is
					// skipped entirely: the layout and the sheet reference are released and the
					// constructor returns with nothing added.
					try
					{
						PivotLayout pivotCheck = (worksheet as _Chart).PivotLayout;
						if(pivotCheck != null)
						{
							ExcelWrapper.Release(pivotCheck);
							ExcelWrapper.Release(worksheet);
							pivot = true;
						}
					}
					catch
					{
					}
					if(pivot == true)
						return;

					// Width and height are computed once per sheet and passed unchanged to every
					// wrapper factory call below. GetSheetWidthAndHeight returns zeros for both if
					// measuring fails.
					double sheetHeight = 0;
					double sheetWidth = GetSheetWidthAndHeight(worksheet, workSheetType, out sheetHeight);

					// Chart parts are added before the sheet's drawing shapes. The SortedList
					// orders entries by key, not by insertion. If a later key compares equal to an
					// earlier one, SortedList.Add throws and the helper's catch drops that item.
					AddChartSheetTitleShapes(worksheet as _Chart, sheetContextDescription, sheetWidth, sheetHeight);

					shapes = ExcelWrapper.GetShapes(worksheet);
					// Chart sheet shapes are numbered by their 1-based position in Shapes alone;
					// there is no cell counter on this path.
					AddChartSheetShapes(shapes, true, workSheetType, workSheetIndex, worksheet, sheetContextDescription,
						excelVersionType, sheetWidth, sheetHeight );					
				}
				else if(workSheetType == WorkSheetType.worksheet)
				{
					Drarovex.Interop.Excel.Worksheet sheet = worksheet as Drarovex.Interop.Excel.Worksheet;
					// Worksheet protection also checks ProtectScenarios, which the chart sheet
					// branch does not read.
					if (	sheet.ProtectionMode
							|| sheet.ProtectScenarios
							|| sheet.ProtectContents
							|| sheet.ProtectDrawingObjects)
					{
						throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.DocumentStructureException("You cannot use this command on a protected sheet. To unprotect the sheet, use the Unprotect Sheet command (Tools menu, Protection submenu). You may be prompted for a password." + sheet.Name);
					}
					double sheetHeight = 0;
					double sheetWidth = GetSheetWidthAndHeight(worksheet, workSheetType, out sheetHeight);

					// If no cell range comes back, the cell pass is skipped and only drawing
					// shapes are added.
					cells = ExcelWrapper.GetCells(worksheet as Drarovex.Interop.Excel.Worksheet);
					
					// Counts the cell wrappers actually created; AddCell passes the current value
					// to the factory and then increments it. Shapes are numbered after the cells.
					// With five cell wrappers (indices 0 to 4) the counter ends at 5,
					// AddWorkSheetShapes receives 6, and the first shape gets 1 + 6 = 7. With no
					// cells, the first shape gets 2.
					int originalCollectionIndex = 0;
					if(cells != null)
					{
						AddCells(cells, ref originalCollectionIndex, workSheetType, workSheetIndex, worksheet, 
							wb, ap, pivtableDatas, sheetContextDescription, sheetWidth, sheetHeight );
					}

					shapes = ExcelWrapper.GetShapes(worksheet);
					AddWorkSheetShapes(shapes, originalCollectionIndex + 1, workSheetType, workSheetIndex, worksheet, sheetContextDescription,
											excelVersionType, sheetWidth, sheetHeight );
				}
			}
			catch (Exception e)
			{
				// Any failure, including the protection exceptions above, surfaces as a
				// ServerApplicationConnectionException. Exceptions from AddCells arrive already
				// wrapped and are wrapped once more here.
				ExcelWrapper.Release(shapes);
				ExcelWrapper.Release(cells);
				
				throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
			}
			finally
			{
				// Runs on every exit, including the early return for pivot charts, so the Shapes
				// and cell Range references are passed to ExcelWrapper.Release whichever way the
				// constructor ends.
				ExcelWrapper.Release(shapes);
				ExcelWrapper.Release(cells);
			}
		}

		////////////////////////////////////////////////////////
		internal ShapeWrapperCollection(ParserWriterSettings parserWriterSettings, 
			Drarovex.Interop.Excel.Shape shape, 
			bool IsDiagram,
			string sheetContextDescription,
			double sheetWidth,
			double sheetHeight)
		{
			mParserWriterSettings = parserWriterSettings;
			
			// With IsDiagram set, group members are keyed by ShapeWrappersInDiagramKey whatever
			// the order settings say. Otherwise ShapesInGroupOrder chooses the key class. The base
			// position fields stay zero on this path.
			if(IsDiagram == true)
				AddDiagramShapes(shape, true, sheetContextDescription, sheetWidth, sheetHeight);
			else
				AddGroupShapes(shape, true, sheetContextDescription, sheetWidth, sheetHeight);
		}

		////////////////////////////////////////////////////////
		internal ShapeWrapperCollection(ParserWriterSettings parserWriterSettings, 
			Drarovex.Interop.Excel.ShapeRange shapeRange, 
			string sheetContextDescription,
			ExcelVersionType excelVersionType, 
			double sheetWidth,
			double sheetHeight)
		{
			mParserWriterSettings = parserWriterSettings;
			
			// Every failure inside AddXPGroupShapes is swallowed, so this constructor does not
			// throw from the iteration and may end with a partial or empty list.
			AddXPGroupShapes(shapeRange, sheetContextDescription, excelVersionType, sheetWidth, sheetHeight);
		}

		////////////////////////////////////////////////////////
		internal ShapeWrapperCollection(	ParserWriterSettings parserWriterSettings, 
											Chart chart, 
											string sheetContextDescription, 
											double sheetWidth,
											double sheetHeight)
		{
			mParserWriterSettings = parserWriterSettings;
			
			// The interop Chart is cast to _Chart to reach ChartArea, Shapes and the title
			// members. The cast and the ChartArea read sit outside the try below, so a failure
			// there, including a null from the as-cast, propagates to the caller.
			_Chart _chart = chart as _Chart;

			ChartArea ca = _chart.ChartArea;
			// The base coordinates enclose the chart area with a 0.01 margin. Example: Left 10,
			// Width 300 and Top 5 give mBaseLeft 9.99, mBaseRight 310.01 and mBaseTop 4.99. Under
			// a left-based order, a chart title then sits at 9.99/4.99 and an X axis title at
			// 9.991/4.991.
			mBaseLeft = ca.Left - 0.01;
			mBaseRight = ca.Left + ca.Width + 0.01;
			mBaseTop = ca.Top - 0.01;
			ExcelWrapper.Release(ca);

			Drarovex.Interop.Excel.Shapes shapes = null;
			// Titles and series go in first, then the chart's embedded shapes. Any exception that
			// escapes stops the remaining work and is swallowed, leaving whatever was already
			// added.
			try
			{
				AddChartShapeTitleShapes(_chart, sheetContextDescription, sheetWidth, sheetHeight);

				shapes = _chart.Shapes;
				AddChartShapeShapes(shapes, true, sheetContextDescription, sheetWidth, sheetHeight);
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				ExcelWrapper.Release(shapes);
			}		
		}

		internal ShapeWrapperCollection(	ParserWriterSettings parserWriterSettings,
			Drarovex.Interop.Excel.Diagram diagram,				// XPTranslate
			string sheetContextDescription,
			double sheetWidth,
			double sheetHeight)
		////////////////////////////////////////////////////////
		{
			mParserWriterSettings = parserWriterSettings;
			
			// Each node's own shape is wrapped, and the Nodes collection is released after the
			// loop. A failure reading diagram.Nodes is not caught here and reaches the caller.
			DiagramNodes dns = diagram.Nodes;
			AddDiagramShapes(dns, sheetContextDescription, sheetWidth, sheetHeight);
			ExcelWrapper.Release(dns);
		}

		/// <summary>
		/// Returns true when the cell at row and column lies inside any pivot table range on the
		/// sheet with the given name. Sheet names are compared case-insensitively. Both bounds are
		/// inclusive: with mRow 3 and mRowCount 2, rows 3 and 4 match. An empty list always gives
		/// false.
		/// </summary>
		internal bool CheckPivData(int row, int column, string name, ArrayList pivtableDatas)
		{
			for(int i = 0, len = pivtableDatas.Count; i < len; i++)
			{
				// The explicit cast throws if an entry is not a PivTableRange. A null sheet name
				// on either side throws on ToLower. Neither case is caught here, so the exception
				// reaches AddSingleSelectionRanges and is wrapped there.
				PivTableRange ptr = (PivTableRange)pivtableDatas[i];
				string pivsheet = ptr.mSheet.ToLower();
				string checksheet = name.ToLower();
				// row > mRow - 1 is the same as row >= mRow for integers; the column test works
				// the same way.
				if(	
					pivsheet.CompareTo(checksheet) == 0
					&&
					row < ptr.mRow + ptr.mRowCount
					&&
					row > ptr.mRow - 1
					&&
					column < ptr.mCol + ptr.mColCount
					&&
					column > ptr.mCol - 1
					)
					{
						return true;
					}
			}
			return false;
		}

		////////////////////////////////////////////////////////
		internal void AddCells(	Drarovex.Interop.Excel.Range ranges, 
								ref int originalCollectionIndex, 
								WorkSheetType workSheetType, 
								int workSheetIndex,
								object worksheet, 
								Drarovex.Interop.Excel._Workbook wb, 
								Drarovex.Interop.Excel.Application ap, 
								ArrayList pivtableDatas, 
								string sheetContextDescription, 
								double sheetWidth, 
								double sheetHeight)
		{
            Drarovex.Interop.Excel.Range range = null;
            Drarovex.Interop.Excel.Areas areas = null;
			try
			{
				//the range should contain at least one area which is a difference between a cell or ranges object model
				//it can contain more areas if you select more cells and holdning crtl button on the keyboard!
				//all cells contains areas and selected cells are in areas based method and property Address!!!!
				  //Areas property returns a range wich contains rows, cols and cells.
				  //The number of all containing cells of all areas depends of the kind of used selection!!!
				  //Areas(1).Count and  Cols.Count and Rows.Count are always the same!! At least contains Areas(1) only one cell!

				  areas = ranges.Areas;
                  // Areas is a 1-based COM collection, and its Count is read again on every pass.
                  // Each area is handled as one rectangular block, and its Range is released
                  // before the next area is fetched.
                  for (int i = 1; i <= areas.Count; i++)//areas are numbered starting with 1
				  {
						range = areas[i];

						//rows and columns contains more cells in case of a selection of more cells

						AddSingleSelectionRanges(range, ref originalCollectionIndex, workSheetType, workSheetIndex, worksheet, wb, ap, pivtableDatas, 
							sheetContextDescription, sheetWidth, sheetHeight );
						ExcelWrapper.Release(range);
					}
			}
			catch (Exception e)
			{
				// On failure the caller's ranges object is released along with the Areas
				// collection and the current area. The error is then rethrown as a
				// ServerApplicationConnectionException, which the constructor wraps again.
				if (areas != null)
				{
					ExcelWrapper.Release(areas);
				}
                if (range != null)
                {
                    ExcelWrapper.Release(range);
                }
				ExcelWrapper.Release(ranges);
				throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
			}
			finally
			{
				if (areas != null)
				{
					ExcelWrapper.Release(areas);
				}
                if (range != null)
                {
                    ExcelWrapper.Release(range);
                }
			}
		}

		////////////////////////////////////////////////////////
		internal void AddSingleSelectionRanges(	Drarovex.Interop.Excel.Range ranges, 
												ref int originalCollectionIndex, 
												WorkSheetType workSheetType, 
												int workSheetIndex,
												object worksheet, 
												Drarovex.Interop.Excel._Workbook wb,
												Drarovex.Interop.Excel.Application ap, 
												ArrayList pivtableDatas, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight)
		{
            Drarovex.Interop.Excel.Range rangesRows = null;
            Drarovex.Interop.Excel.Range rangesCols = null;
			try
			{
				// Rows and Columns supply the block's dimensions; only their Count values are used
				// by the loops below.
				rangesRows = ranges.Rows;
				rangesCols = ranges.Columns;
				// The pivot check needs the sheet name, which requires a Worksheet. For any other
				// object the as-cast yields null and the Name read throws, and the catch below
				// wraps that exception.
				string sheetstr = (worksheet as Drarovex.Interop.Excel.Worksheet).Name;

				// Visits every cell row by row using 1-based offsets inside the block. A 2-row by
				// 3-column block visits (1,1), (1,2), (1,3), (2,1), (2,2), (2,3).
				for(int i = 1; i <= rangesRows.Count; i++)
				{
					for(int j = 1; j <= rangesCols.Count; j++)
					{
						// Get the Cell Here!
						Drarovex.Interop.Excel.Range cell = ExcelWrapper.GetCellFromRange(ranges, i, j);

						// The pivot check uses the cell's absolute Row and Column on the sheet,
						// not the loop offsets. Cells inside a pivot table range are released and
						// left out. Every other cell goes to AddCell with those absolute
						// coordinates.
						if(CheckPivData( cell.Row, cell.Column, sheetstr, pivtableDatas ) == true)
						{
							ExcelWrapper.Release(cell);
						}
						else
						{
							AddCell(cell, ref originalCollectionIndex, workSheetType, workSheetIndex, cell.Row, cell.Column, worksheet, 
								sheetContextDescription, sheetWidth, sheetHeight );
						}
					}
				}
			}
			catch (Exception e)
			{
				// Releases the passed-in block and its row and column views before wrapping the
				// error. The caller's catch then wraps it again.
				ExcelWrapper.Release(ranges);
				ExcelWrapper.Release(rangesRows);
				ExcelWrapper.Release(rangesCols);
				throw new Drarovex.Filters.PlugIns.OfficeCore.Exceptions.ServerApplicationConnectionException(e.Message, e);
			}
			finally
			{
				ExcelWrapper.Release(rangesRows);
				ExcelWrapper.Release(rangesCols);
			}
		}

		////////////////////////////////////////////////////////
		internal void AddCell(	Drarovex.Interop.Excel.Range range, 
								ref int originalCollectionIndex, 
								WorkSheetType workSheetType, 
								int workSheetIndex,
								int row, 
								int col, 
								object worksheet, 
								string sheetContextDescription, 
								double sheetWidth, 
								double sheetHeight)
		{
			try
			{
				// The factory may return null. In that case nothing is added and
				// originalCollectionIndex is not advanced, so the counter reflects only wrappers
				// that were created.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper(	mParserWriterSettings, range, originalCollectionIndex, workSheetType, workSheetIndex,
																		row, col, worksheet, sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				// The counter moves before Add runs. A wrapper whose Add throws, for example
				// because an equal key already exists, is still counted even though the catch
				// below drops it.
				++originalCollectionIndex;

				// The worksheet order setting picks the key class. An unrecognised value adds
				// nothing, although the counter has already been incremented.
				switch (mParserWriterSettings.CellsAndShapesOnWorksheetOrder)
				{
					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByRow:
						// The order for this must be Top, Left

						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;
					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByCol:
						// The order for this must be Left, Top

						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;
					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByRow:
						// The order for this must be Top, Right

						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;
					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByCol:
						// The order for this must be Right, Top

						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				// Any exception is swallowed, so one failing cell does not stop the rest of the
				// sheet. The message is read into locals and not reported anywhere.
				string message = ex.Message.ToString();
				int length = message.Length;
			}
		}		

		////////////////////////////////////////////////////////
		internal void AddChartSheetSeries(	SeriesCollection sc, 
											int index, 
											object o, 
											string sheetContextDescription, 
											double sheetWidth, 
											double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			// Series are 1-based. Series i is given the running index plus i, so with index 3 the
			// first two series receive 4 and 5. Its position i is passed separately for placement.
			// There is no catch inside the loop, so an exception from sc.Item ends the loop and
			// reaches the caller's catch.
			for(int i = 1; i <= sc.Count; i++)
			{
				Series s = sc.Item(i);
				AddChartSheetSeries(s, i, index + i, o, sheetContextDescription, sheetWidth, sheetHeight);
			}
			ExcelWrapper.Release(sc);
		}

		////////////////////////////////////////////////////////
		internal void AddChartShapeSeries(	SeriesCollection sc, 
											int index, 
											string sheetContextDescription, 
											double sheetWidth, 
											double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			// Unlike the chart-sheet variant, each series has its own try. A series whose Item
			// call or helper fails is released and skipped, and the loop continues with the next
			// one.
			for(int i = 1; i <= sc.Count; i++)
			{
				Series s = null;				// XPTranslate
				try
				{
					s = sc.Item(i);
					AddChartShapeSeries(s, i, index + i, sheetContextDescription, sheetWidth, sheetHeight);
				}
				catch
				{
					ExcelWrapper.Release(s);  
				}
			}
			ExcelWrapper.Release(sc);
		}

		////////////////////////////////////////////////////////
		internal void AddChartSheetTitleShapes(_Chart chart, string sheetContextDescription, double sheetWidth, double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			// index numbers the chart parts in the order they are found: chart title, primary
			// category title, series-axis title, value-axis title, the three secondary titles,
			// then the series collection. Only titles that exist take a number. Example: a chart
			// title takes 0, a category title 1 and a value-axis title 2; the series collection
			// call then gets 3, and its series get 4, 5 and so on.
			int index = 0;

			if(chart.HasTitle == true)
			{
				ChartTitle ct = null;
				try
				{
					ct = chart.ChartTitle;
					AddChartSheetChartTitle(ct, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
				}
				catch
				{
					ExcelWrapper.Release(ct);
				}
			}

			// This Axes call and the primary value-axis call below are not inside a try. If either
			// throws, the exception leaves this method and the remaining titles and series are not
			// added.
			Drarovex.Interop.Excel.Axis a_x = (Drarovex.Interop.Excel.Axis)chart.Axes(
				XlAxisType.xlCategory,
				XlAxisGroup.xlPrimary);
			if (a_x.HasTitle == true)
			{
				Drarovex.Interop.Excel.AxisTitle at = null;
				try
				{
					at = a_x.AxisTitle;
					AddChartSheetXAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
				}
				catch
				{
					if(at != null)
						ExcelWrapper.Release(at);
				}		
			}
			ExcelWrapper.Release(a_x);

			// up_is_z becomes true only when the series-axis lookup returns without throwing. In
			// that case the series-axis title is added as the Y title and the value-axis title as
			// the Z title. Otherwise the value-axis title is added as the Y title.
			bool up_is_z = false;
			Drarovex.Interop.Excel.Axis a_y = null;
			try
			{
				a_y = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlSeriesAxis,
					XlAxisGroup.xlPrimary);
				up_is_z = true;
				if (a_y.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a_y.AxisTitle;
						AddChartSheetYAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						if(at != null)
							ExcelWrapper.Release(at);
					}
				}
				if(a_y != null)
				{
					ExcelWrapper.Release(a_y);
				}
		
			}
			catch
			{
				ExcelWrapper.Release(a_y);
			}

			Drarovex.Interop.Excel.Axis a_z = (Drarovex.Interop.Excel.Axis)chart.Axes(
				XlAxisType.xlValue,
				XlAxisGroup.xlPrimary);
			if (a_z.HasTitle == true)
			{
				Drarovex.Interop.Excel.AxisTitle at = null;
				try
				{
					at = a_z.AxisTitle;
					if(up_is_z)
					{
						AddChartSheetZAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
					else
					{
						AddChartSheetYAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
				}
				catch
				{
					if(at != null)
						ExcelWrapper.Release(at);
				}
			}
			ExcelWrapper.Release(a_z);


			// Each secondary axis is fetched inside its own try. A secondary axis that cannot be
			// read is skipped without affecting the titles after it.
			Drarovex.Interop.Excel.Axis a2_x = null;
			try
			{
				a2_x = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlCategory,
					XlAxisGroup.xlSecondary);
				if (a2_x.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_x.AxisTitle;
						AddChartSheetXSecondAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						if(at != null)
							ExcelWrapper.Release(at);
					}	
				}
				ExcelWrapper.Release(a2_x);
			}
			catch
			{
				if(a2_x != null)
				{
					ExcelWrapper.Release(a2_x);
				}
			}

			Drarovex.Interop.Excel.Axis a2_y = null;
			try
			{
				a2_y = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlValue,
					XlAxisGroup.xlSecondary);
				if (a2_y.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_y.AxisTitle;
						AddChartSheetYSecondAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						if(at != null)
							ExcelWrapper.Release(at);
					}
				}
				if(a2_y != null)
				{
					ExcelWrapper.Release(a2_y);
				}
			}
			catch
			{
				if(a2_y != null)
				{
					ExcelWrapper.Release(a2_y);
				}
			}
			
			Drarovex.Interop.Excel.Axis a2_z = null;
			try
			{
				a2_z = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlSeriesAxis,
					XlAxisGroup.xlSecondary);
				if (a2_z.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_z.AxisTitle;
						AddChartSheetZSecondAxisTitle(at, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						if(at != null)
							ExcelWrapper.Release(at);
					}
				}
				if(a2_z != null)
				{
					ExcelWrapper.Release(a2_z);
				}			
			}
			catch
			{
				if(a2_z != null)
				{
					ExcelWrapper.Release(a2_z);
				}
			}

			// Series come last. Missing.Value asks for the whole collection, which
			// AddChartSheetSeries then numbers from the current index plus one.
			SeriesCollection sc= null;
			try
			{
				sc = (SeriesCollection)chart.SeriesCollection(Missing.Value);
				AddChartSheetSeries(sc, index++, chart, sheetContextDescription, sheetWidth, sheetHeight);
				ExcelWrapper.Release(sc);
			}
			catch
			{
				ExcelWrapper.Release(sc);
			}
		}

		////////////////////////////////////////////////////////
		internal void AddChartShapeTitleShapes(_Chart chart, string sheetContextDescription, double sheetWidth, double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			// Follows the same walk as the chart-sheet version, for a chart embedded in a shape.
			// The chart title and primary axis titles go through the ChartShape helpers, so
			// ShapesInChartShapeOrder decides their positions and keys.
			int index = 0;

			if(chart.HasTitle == true)
			{
				ChartTitle ct = null;
				try
				{
					ct = chart.ChartTitle;
					AddChartShapeChartTitle(ct, index++, sheetContextDescription, sheetWidth, sheetHeight);
				}
				catch
				{
					ExcelWrapper.Release(ct);
				}
			}
			
			// As in the chart-sheet walk, the primary category and value axes are read outside any
			// try, so a throw there ends this method early.
			Drarovex.Interop.Excel.Axis a_x = (Drarovex.Interop.Excel.Axis)chart.Axes(
				XlAxisType.xlCategory,
				XlAxisGroup.xlPrimary);
			if (a_x.HasTitle == true)
			{
				Drarovex.Interop.Excel.AxisTitle at = null;
				try
				{
					at = a_x.AxisTitle;
					AddChartShapeXAxisTitle(at, index++, sheetContextDescription, sheetWidth, sheetHeight);
				}
				catch
				{
					ExcelWrapper.Release(at);
				}		
			}
			ExcelWrapper.Release(a_x);

			bool up_is_z = false;
			Drarovex.Interop.Excel.Axis a_y = null;
			try
			{
				a_y = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlSeriesAxis,
					XlAxisGroup.xlPrimary);
				up_is_z = true;
				if (a_y.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a_y.AxisTitle;
						AddChartShapeYAxisTitle(at, index++, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						ExcelWrapper.Release(at);
					}
				}
				ExcelWrapper.Release(a_y);
			}
			catch
			{
				ExcelWrapper.Release(a_y);
			}	

			Drarovex.Interop.Excel.Axis a_z =  (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlValue,
					XlAxisGroup.xlPrimary);
			if (a_z.HasTitle == true)
			{
				Drarovex.Interop.Excel.AxisTitle at = null;
				try
				{
					at = a_z.AxisTitle;
					if(up_is_z)
					{
						AddChartShapeZAxisTitle(at, index++, sheetContextDescription, sheetWidth, sheetHeight);
					}
					else
					{
						AddChartShapeYAxisTitle(at, index++, sheetContextDescription, sheetWidth, sheetHeight);
					}
				}
				catch
				{
					ExcelWrapper.Release(at);
				}
			}
			ExcelWrapper.Release(a_z);

			// The secondary-axis titles here go through the ChartSheet helpers with a null chart
			// object. Their positions and keys therefore follow ShapesInChartSheetOrder rather
			// than ShapesInChartShapeOrder.
			Drarovex.Interop.Excel.Axis a2_x = null;
			try
			{
				a2_x = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlCategory,
					XlAxisGroup.xlSecondary);
				if (a2_x.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_x.AxisTitle;
						AddChartSheetXSecondAxisTitle(at, index++, null, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						ExcelWrapper.Release(at);
					}	
				}
				ExcelWrapper.Release(a2_x);
			}
			catch
			{
				ExcelWrapper.Release(a2_x);
			}

			Drarovex.Interop.Excel.Axis a2_y = null;
			try
			{
				a2_y = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlValue,
					XlAxisGroup.xlSecondary);
				if (a2_y.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_y.AxisTitle;
						AddChartSheetYSecondAxisTitle(at, index++, null, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						ExcelWrapper.Release(at);
					}
				}
				ExcelWrapper.Release(a2_y);
			}
			catch
			{
				ExcelWrapper.Release(a2_y);
			}

			Drarovex.Interop.Excel.Axis a2_z = null;
			try
			{
				a2_z = (Drarovex.Interop.Excel.Axis)chart.Axes(
					XlAxisType.xlSeriesAxis,
					XlAxisGroup.xlSecondary);
				if (a2_z.HasTitle == true)
				{
					Drarovex.Interop.Excel.AxisTitle at = null;
					try
					{
						at = a2_z.AxisTitle;
						AddChartSheetZSecondAxisTitle(at, index++, null, sheetContextDescription, sheetWidth, sheetHeight);
					}
					catch
					{
						ExcelWrapper.Release(at);
					}
				}
				ExcelWrapper.Release(a2_z);
			}
			catch
			{
				ExcelWrapper.Release(a2_z);
			}

			// Series are added through AddChartShapeSeries, which handles errors per series
			// instead of stopping at the first failure.
			SeriesCollection sc= null;
			try
			{
				sc = (SeriesCollection)chart.SeriesCollection(Missing.Value);
				AddChartShapeSeries(sc, index++, sheetContextDescription, sheetWidth, sheetHeight);
				ExcelWrapper.Release(sc);
			}
			catch
			{
				ExcelWrapper.Release(sc);
			}
		}

		////////////////////////////////////////////////////////
		internal void AddChartShapeShapes( Drarovex.Interop.Excel.Shapes shapes, bool withPlaceholder, string sheetContextDescription,
			double sheetWidth, double sheetHeight ) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Shapes are 1-based, and each shape's position i becomes its
				// originalCollectionIndex. A failure on one shape releases it and the loop moves
				// on. A failure reading Count is swallowed by the outer catch. The Shapes
				// collection is released here after a completed loop.
				int shapeCount = shapes.Count;
				for(int i = 1; i <= shapeCount; i++)
				{
					Drarovex.Interop.Excel.Shape shape = null;		// XPTranslate
					try
					{
						shape = ExcelWrapper.GetShape(shapes, i);
						AddChartShapeShape(shape, i, sheetContextDescription, sheetWidth, sheetHeight );
					}
					catch
					{
						ExcelWrapper.Release(shape);
					}
				}
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				int length = 0;
				length++;
			}
		}

		////////////////////////////////////////////////////////
		internal void AddChartSheetShapes( Drarovex.Interop.Excel.Shapes shapes, bool withPlaceholder, 
			WorkSheetType workSheetType, int workSheetIndex, object worksheet,
			string sheetContextDescription, 
			ExcelVersionType excelVersionType, double sheetWidth, double sheetHeight ) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Each shape's position i is passed both as originalCollectionIndex and as
				// shapeIndex, because this path has no preceding cell numbers.
				int shapeCount = shapes.Count;

				for(int i = 1; i <= shapeCount; i++)
				{
					Drarovex.Interop.Excel.Shape shape = null;	// XPTranslate
					try
					{
						shape = ExcelWrapper.GetShape(shapes, i);
						AddChartSheetShape(shape, i, workSheetType, workSheetIndex, i, worksheet, sheetContextDescription,
							excelVersionType, sheetWidth, sheetHeight);
					}
					catch
					{
						ExcelWrapper.Release(shape);
					}
				}
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				int length = 0;
				length++;
			}
		}

		////////////////////////////////////////////////////////
		internal void AddWorkSheetShapes(	Drarovex.Interop.Excel.Shapes shapes, 
											int originalCollectionIndex, 
											WorkSheetType workSheetType, 
											int workSheetIndex, 
											object worksheet, 
											string sheetContextDescription, 
											ExcelVersionType excelVersionType, 
											double sheetWidth, 
											double sheetHeight)
		////////////////////////////////////////////////////////
		{
			try
			{
				int shapeCount = shapes.Count;

				// Shape i receives i + originalCollectionIndex, which continues after the cell
				// numbers, along with shapeIndex i, its position in the Shapes collection.
				for(int i = 1; i <= shapeCount; i++)
				{
					Drarovex.Interop.Excel.Shape shape = null;	// XPTranslate
					try
					{
						shape = ExcelWrapper.GetShape(shapes, i);
						AddWorkSheetShape(	shape, i + originalCollectionIndex, workSheetType, workSheetIndex, 
											i, worksheet, sheetContextDescription, excelVersionType, sheetWidth, sheetHeight );		
					}
					catch
					{
						ExcelWrapper.Release(shape);
					}
				}
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				int length = 0;
				length++;
			}
		}

		////////////////////////////////////////////////////////
		internal void AddDiagramShapes(	Drarovex.Interop.Excel.DiagramNodes dns,
										string sheetContextDescription, 
										double sheetWidth, 
										double sheetHeight)
		////////////////////////////////////////////////////////
		{
			// Nodes are 1-based. On success only the node is released here, and the node's shape
			// goes on to AddDiagramShape, which releases it itself when no wrapper is made or
			// adding fails. If getting the node or its shape throws, both references are released
			// here.
			int nodeCount = dns.Count;
			for(int i = 1; i <= nodeCount; i++)
			{
				Drarovex.Interop.Excel.DiagramNode dn = null;	// XPTranslate
				Drarovex.Interop.Excel.Shape shape = null;		// XPTranslate
				try
				{
					dn = dns.Item(i);
					shape = dn.Shape;

					AddDiagramShape(shape, i, sheetContextDescription, sheetWidth, sheetHeight);
					ExcelWrapper.Release(dn);
				}
				catch
				{
					ExcelWrapper.Release(dn);
					ExcelWrapper.Release(shape);
				}

	//			We obtain the shape itself from the Shape object which has a parent of:
	//			1) Shapes in the Sheet or
	//			2) Shapes in the ChartSheet or
	//			3) GroupItems of a Shape, itself (groups of shapes can be groups)

				
			}
		}

		////////////////////////////////////////////////////////
		internal void AddDiagramShapes( Drarovex.Interop.Excel.Shape shape, bool withPlaceholder, string sheetContextDescription,
			double sheetWidth, double sheetHeight ) 
		////////////////////////////////////////////////////////
		{
			Drarovex.Interop.Excel.GroupShapes shapes = null;		// XPTranslate
			try
			{
				// Every member of the group is added through AddDiagramShape with
				// ShapeWrappersInDiagramKey, so ShapesInGroupOrder has no effect here. Item(i) is
				// called inline; if it throws, the loop stops and the catch releases the
				// GroupItems collection.
				shapes = shape.GroupItems;
				int shapeCount = shapes.Count;
				for(int i = 1; i <= shapeCount; i++)
				{
					AddDiagramShape(shapes.Item(i), i, sheetContextDescription, sheetWidth, sheetHeight );
				}
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				ExcelWrapper.Release(shapes);
			}
		}
		////////////////////////////////////////////////////////
		internal void AddXPGroupShapes( Drarovex.Interop.Excel.ShapeRange shapeRange, string sheetContextDescription,
			ExcelVersionType excelVersionType, double sheetWidth, double sheetHeight ) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Range members are 1-based and go to AddXPGroupShape with their position as the
				// index. Any failure, including on Count or Item, ends the loop silently. The
				// range itself is not released here.
				int shapeCount = shapeRange.Count;
				for(int i = 1; i <= shapeCount; i++)
				{
					AddXPGroupShape(shapeRange.Item(i), i, sheetContextDescription, excelVersionType, sheetWidth, sheetHeight );
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		internal void AddGroupShapes( Drarovex.Interop.Excel.Shape shape, bool withPlaceholder, string sheetContextDescription,
			double sheetWidth, double sheetHeight ) 
		////////////////////////////////////////////////////////
		{
			Drarovex.Interop.Excel.GroupShapes shapes = null;		// XPTranslate
			try
			{
				// Follows the same walk as the diagram overload above, except that members go to
				// AddGroupShape and are keyed by ShapesInGroupOrder.
				shapes = shape.GroupItems;
				int shapeCount = shapes.Count;
				for(int i = 1; i <= shapeCount; i++)
				{
					AddGroupShape(shapes.Item(i), i, sheetContextDescription, sheetWidth, sheetHeight );
				}
				ExcelWrapper.Release(shapes);
			}
			catch
			{
				ExcelWrapper.Release(shapes);
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetXAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Moves a chart-sheet X axis title to base plus 0.001 on both coordinates. Left-based
			// orders use mBaseLeft and right-based orders use mBaseRight. Across the Rename
			// methods each chart part has its own slot: title 0, X 0.001, Y 0.002, Z 0.003, second
			// X 0.004, second Y 0.005, second Z 0.006, and series 0.007 plus i/1000. An unknown
			// setting leaves the position unchanged.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.001);
					shapeWrapper.Top = (mBaseTop + 0.001);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.001);
					shapeWrapper.Top  = (mBaseTop + 0.001);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.001);
					shapeWrapper.Top = (mBaseTop + 0.001);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.001);
					shapeWrapper.Top  = (mBaseTop + 0.001);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetXSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary category axis title on a chart sheet, placed at offset 0.004. Example:
			// with mBaseLeft 9.99, Left becomes 9.994 under a left-based order.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.004);
					shapeWrapper.Top = (mBaseTop + 0.004);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.004);
					shapeWrapper.Top  = (mBaseTop + 0.004);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.004);
					shapeWrapper.Top = (mBaseTop + 0.004);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.004);
					shapeWrapper.Top  = (mBaseTop + 0.004);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeXAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// X axis title on an embedded chart, placed at offset 0.001. The left or right base is
			// chosen by ShapesInChartShapeOrder instead of the chart-sheet setting.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.001);
					shapeWrapper.Top = (mBaseTop + 0.001);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.001);
					shapeWrapper.Top  = (mBaseTop + 0.001);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.001);
					shapeWrapper.Top = (mBaseTop + 0.001);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.001);
					shapeWrapper.Top  = (mBaseTop + 0.001);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeXSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary X axis title on an embedded chart, placed at offset 0.004 and chosen by
			// ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.004);
					shapeWrapper.Top = (mBaseTop + 0.004);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.004);
					shapeWrapper.Top  = (mBaseTop + 0.004);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.004);
					shapeWrapper.Top = (mBaseTop + 0.004);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.004);
					shapeWrapper.Top  = (mBaseTop + 0.004);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetXSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													object o, 
													string sheetContextDescription, 
													double sheetWidth, 
													double sheetHeight)
		{
			try
			{
				// Wraps a secondary category axis title, overrides its position and files it under
				// the chart-sheet order key. A null wrapper returns without adding. Any exception,
				// including a duplicate key from Add, is swallowed and the title is left out.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperXAxisTitleSecond(	mParserWriterSettings, at, index, o,
																						sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}
				// The position is overwritten before the key object is built, so the key is made
				// from the synthetic slot position, not from where the title actually sits.
				RenameChartSheetXSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetXAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												object o, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight)
		{
			try
			{
				// Follows the same flow as the secondary variant with the 0.001 slot: create the
				// wrapper, reposition it, then key it by ShapesInChartSheetOrder. Failures drop
				// the title silently.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperXAxisTitle(	mParserWriterSettings, at, index, o, 
																					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}
				RenameChartSheetXAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeXSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													string sheetContextDescription, 
													double sheetWidth, 
													double sheetHeight)
		{
			try
			{
				// Embedded-chart version: the factory receives null in place of the chart object,
				// and both the slot and the key follow ShapesInChartShapeOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperXAxisTitleSecond(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}
				RenameChartShapeXSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper),shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the sheet width and writes the height to sheetHeight. Any failure yields 0 for
		/// both, and callers carry on with those zeros.
		/// </summary>
		private double GetSheetWidthAndHeight(object worksheet, WorkSheetType workSheetType, out double sheetHeight)
		{
			try
			{
				if(workSheetType == WorkSheetType.worksheet)
				{
					// For a worksheet the extent is measured from cell IV65536, which is column
					// 256, row 65536. Its Left plus Width gives the right edge, and its Top plus
					// Height gives the bottom edge. Example: Left 12000 and Width 48 give a width
					// of 12048.
					Drarovex.Interop.Excel.Range currentRange = (worksheet as Drarovex.Interop.Excel.Worksheet).get_Range("IV65536", Missing.Value);

					double result = Convert.ToDouble(currentRange.Width) + Convert.ToDouble(currentRange.Left);
					sheetHeight = Convert.ToDouble(currentRange.Height) + Convert.ToDouble(currentRange.Top);
					ExcelWrapper.Release(currentRange);
					return result;
				}
				else
				{
					// Any sheet type other than worksheet is treated as a chart and measured by
					// its chart area. An object that is not a _Chart makes the as-cast null, and
					// the property read then throws into the catch.
					ChartArea ca = (worksheet as Drarovex.Interop.Excel._Chart).ChartArea;

					double result = ca.Width;
					sheetHeight = ca.Height;
					ExcelWrapper.Release(ca);
					return result;
				}
			}
			catch
			{
				sheetHeight = 0;
				return 0;
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeXAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight )
		{
			try
			{
				// X axis title on an embedded chart: the factory gets a null chart object, the
				// title takes the 0.001 slot, and it is keyed by ShapesInChartShapeOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperXAxisTitle(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeXAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetYAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Y axis titles on chart sheets sit at base plus 0.002. This also covers a value-axis
			// title when the chart has no readable series axis.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.002);
					shapeWrapper.Top = (mBaseTop + 0.002);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.002);
					shapeWrapper.Top  = (mBaseTop + 0.002);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.002);
					shapeWrapper.Top = (mBaseTop + 0.002);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.002);
					shapeWrapper.Top  = (mBaseTop + 0.002);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetYSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary value-axis title on a chart sheet, placed at offset 0.005.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.005);
					shapeWrapper.Top = (mBaseTop + 0.005);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.005);
					shapeWrapper.Top  = (mBaseTop + 0.005);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.005);
					shapeWrapper.Top = (mBaseTop + 0.005);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.005);
					shapeWrapper.Top  = (mBaseTop + 0.005);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeYAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Y axis title on an embedded chart, placed at offset 0.002 and chosen by
			// ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.002);
					shapeWrapper.Top = (mBaseTop + 0.002);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.002);
					shapeWrapper.Top  = (mBaseTop + 0.002);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.002);
					shapeWrapper.Top = (mBaseTop + 0.002);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.002);
					shapeWrapper.Top  = (mBaseTop + 0.002);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeYSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary Y axis title on an embedded chart, placed at offset 0.005 and chosen by
			// ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.005);
					shapeWrapper.Top = (mBaseTop + 0.005);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.005);
					shapeWrapper.Top  = (mBaseTop + 0.005);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.005);
					shapeWrapper.Top = (mBaseTop + 0.005);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.005);
					shapeWrapper.Top  = (mBaseTop + 0.005);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetYSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													object o, 
													string sheetContextDescription, 
													double sheetWidth, 
													double sheetHeight )
		{
			try
			{
				// Secondary value-axis title on a chart sheet: it is wrapped by
				// CreateWrapperYAxisTitleSecond, moved to the 0.005 slot and keyed under
				// ShapesInChartSheetOrder. Nothing is added on a null wrapper or an exception.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperYAxisTitleSecond(	mParserWriterSettings, at, index, o, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}
				RenameChartSheetYSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetYAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												object o, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight )
		{
			try
			{
				// Called both for a series-axis title and, when the chart has no series axis, for
				// the value-axis title. Either one can therefore end up in the 0.002 slot.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperYAxisTitle(	mParserWriterSettings, at, index, o, 
																					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartSheetYAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeYAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight )
		{
			try
			{
				// Embedded-chart Y title. AddChartShapeTitleShapes uses it for the series-axis
				// title or for the value-axis title in the same way as on chart sheets.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperYAxisTitle(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeYAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeYSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													string sheetContextDescription, 
													double sheetWidth, 
													double sheetHeight )
		{
			try
			{
				// Embedded-chart secondary Y title, placed in the 0.005 slot with a
				// ShapesInChartShapeOrder key. A null wrapper or any exception means nothing is
				// added.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperYAxisTitleSecond(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeYSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void RenameZAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Applies the Z title offset 0.003, but chooses the left or right base from
			// CellsAndShapesOnWorksheetOrder rather than from a chart order setting.
			switch (mParserWriterSettings.CellsAndShapesOnWorksheetOrder)
			{
				case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetZAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Value-axis title on a chart sheet when a series axis exists, placed at offset 0.003.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetZSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary series-axis title on a chart sheet, placed at offset 0.006. This is the
			// last fixed slot before series start at 0.008.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.006);
					shapeWrapper.Top = (mBaseTop + 0.006);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.006);
					shapeWrapper.Top  = (mBaseTop + 0.006);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.006);
					shapeWrapper.Top = (mBaseTop + 0.006);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.006);
					shapeWrapper.Top  = (mBaseTop + 0.006);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeZAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Z axis title on an embedded chart, placed at offset 0.003 and chosen by
			// ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top = (mBaseTop + 0.003);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.003);
					shapeWrapper.Top  = (mBaseTop + 0.003);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeZSecondAxisPosition(ref ShapeWrapper shapeWrapper)
		{
			// Secondary Z axis title on an embedded chart, placed at offset 0.006 and chosen by
			// ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.006);
					shapeWrapper.Top = (mBaseTop + 0.006);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.006);
					shapeWrapper.Top  = (mBaseTop + 0.006);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.006);
					shapeWrapper.Top = (mBaseTop + 0.006);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.006);
					shapeWrapper.Top  = (mBaseTop + 0.006);
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetZSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													object o, 
													string sheetContextDescription, 
													double sheetWidth,
													double sheetHeight )
		{
			try
			{
				// Secondary series-axis title on a chart sheet: it is wrapped, moved to the 0.006
				// slot and keyed under ShapesInChartSheetOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperZAxisTitleSecond(	mParserWriterSettings, at, index, o, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartSheetZSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetZAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												object o, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight )
		{
			try
			{
				// Value-axis title on a chart sheet when up_is_z was set. It is placed in the
				// 0.003 slot and keyed under ShapesInChartSheetOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperZAxisTitle(	mParserWriterSettings, at, index, o, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartSheetZAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeZSecondAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
													int index, 
													string sheetContextDescription, 
													double sheetWidth, 
													double sheetHeight )
		{
			try
			{
				// Embedded-chart secondary Z title, wrapped by CreateWrapperZAxisTitleSecond and
				// placed in the 0.006 slot.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperZAxisTitleSecond(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeZSecondAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeZAxisTitle(	Drarovex.Interop.Excel.AxisTitle at, 
												int index, 
												string sheetContextDescription, 
												double sheetWidth, 
												double sheetHeight )
		{
			try
			{
				// Embedded-chart Z title, placed in the 0.003 slot and keyed by
				// ShapesInChartShapeOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperZAxisTitle(	mParserWriterSettings, at, index, null, 
					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeZAxisPosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetChartTitlePosition(ref ShapeWrapper shapeWrapper)
		{
			// The chart title takes the base corner itself with no offset, which is the smallest
			// of all the chart slots.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = mBaseLeft;
					shapeWrapper.Top = mBaseTop;
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = mBaseLeft;
					shapeWrapper.Top  = mBaseTop;
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = mBaseRight;
					shapeWrapper.Top = mBaseTop;
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = mBaseRight;
					shapeWrapper.Top  = mBaseTop;
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartShapeChartTitlePosition(ref ShapeWrapper shapeWrapper)
		{
			// Embedded-chart title at the base corner with no offset; the left or right base is
			// chosen by ShapesInChartShapeOrder.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = mBaseLeft;
					shapeWrapper.Top = mBaseTop;
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = mBaseLeft;
					shapeWrapper.Top  = mBaseTop;
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = mBaseRight;
					shapeWrapper.Top = mBaseTop;
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = mBaseRight;
					shapeWrapper.Top  = mBaseTop;
					break;

				default:
					break;
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetChartTitle(Drarovex.Interop.Excel.ChartTitle ct, int index, object o, 
			string sheetContextDescription, double sheetWidth, double sheetHeight)
		{
			try
			{
				// Unlike the axis-title helpers, this one releases the ChartTitle both when no
				// wrapper is made and when an exception occurs.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperChartTitle(	mParserWriterSettings, ct, index, o,
																					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(ct);
					return;
				}

				RenameChartSheetChartTitlePosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(ct);
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeChartTitle(Drarovex.Interop.Excel.ChartTitle ct, int index, 
			string sheetContextDescription, double sheetWidth, double sheetHeight)
		{
			try
			{
				// Embedded-chart title: the factory gets null as the chart object, the title is
				// moved to the base corner and keyed by ShapesInChartShapeOrder. The ChartTitle is
				// released on a null wrapper or an exception.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperChartTitle(	mParserWriterSettings, ct, index, null,
																					sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(ct);
					return;
				}

				RenameChartShapeChartTitlePosition(ref shapeWrapper);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(ct);
			}
		}

		////////////////////////////////////////////////////////
		private void RenameChartSheetSeriesPosition(ref ShapeWrapper shapeWrapper, int i)
		{
			// Series are spread past the fixed slots by their 1-based position i, at offset 0.007
			// + i/1000. Series 1 lands at 0.008, series 2 at 0.009 and series 10 at 0.017.
			// Example: with mBaseTop 4.99, series 2 gets Top 4.999.
			switch (mParserWriterSettings.ShapesInChartSheetOrder)
			{
				case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.007 + (double)i/1000);
					shapeWrapper.Top = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.007 + (double)i/1000);
					shapeWrapper.Top  = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.007 + (double)i/1000);
					shapeWrapper.Top = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.007 + (double)i/1000);
					shapeWrapper.Top  = (mBaseTop + 0.007 + (double)i/1000);
					break;

				default:
					break;
			}
		}	

		////////////////////////////////////////////////////////
		private void RenameChartShapeSeriesPosition(ref ShapeWrapper shapeWrapper, int i)
		{
			// Uses the same arithmetic for embedded charts. The i argument here is the iOff that
			// AddChartShapeSeries passes, which is the series' 1-based position.
			switch (mParserWriterSettings.ShapesInChartShapeOrder)
			{
				case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
					shapeWrapper.Left = (mBaseLeft + 0.007 + (double)i/1000);
					shapeWrapper.Top = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
					// The order for this must be Left, Top
					shapeWrapper.Left = (mBaseLeft + 0.007 + (double)i/1000);
					shapeWrapper.Top  = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
					// The order for this must be Top, Right
					shapeWrapper.Left = (mBaseRight + 0.007 + (double)i/1000);
					shapeWrapper.Top = (mBaseTop + 0.007 + (double)i/1000);
					break;

				case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
					// The order for this must be Right, Top
					shapeWrapper.Left = (mBaseRight + 0.007 + (double)i/1000);
					shapeWrapper.Top  = (mBaseTop + 0.007 + (double)i/1000);
					break;

				default:
					break;
			}
		}	

		////////////////////////////////////////////////////////
		private void AddChartSheetSeries(Drarovex.Interop.Excel.Series s, int i, int index, 
			object o, string sheetContextDescription, double sheetWidth, double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// The factory receives the running index, which starts after the titles, while
				// placement uses the loop position i. Example: with a starting index of 3, series
				// 1 has index 4 but is placed at offset 0.008.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperSeries(	mParserWriterSettings, s, index, o,
																				sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartSheetSeriesPosition(ref shapeWrapper, i);

				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartShapeSeries(	Drarovex.Interop.Excel.Series s, int iOff, int index, 
											string sheetContextDescription, double sheetWidth, double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Embedded-chart series: the factory gets a null chart object, placement uses
				// iOff, and the key follows ShapesInChartShapeOrder. Any exception drops the
				// series silently.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapperSeries(	mParserWriterSettings, s, index, null,
																				sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					return;
				}

				RenameChartShapeSeriesPosition(ref shapeWrapper, iOff);

				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
			}
		}

		////////////////////////////////////////////////////////
		private void AddWorkSheetShape( Drarovex.Interop.Excel.Shape shape, 
										int originalCollectionIndex, 
										WorkSheetType workSheetType,
										int workSheetIndex, 
										int shapeIndex, 
										object worksheet, 
										string sheetContextDescription, 
										ExcelVersionType excelVersionType, 
										double sheetWidth, 
										double sheetHeight)
		////////////////////////////////////////////////////////
		{
			try
			{
				// Worksheet shapes are keyed by the same CellsAndShapesOnWorksheetOrder setting as
				// cells, so both are ordered by one key scheme in this list. A null wrapper or any
				// exception releases the shape, and the exception message is read into a local and
				// not reported.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper( mParserWriterSettings, shape, originalCollectionIndex, 
																		workSheetType, workSheetIndex, shapeIndex, 
																		worksheet, sheetContextDescription, excelVersionType, 
																		sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				
				switch (mParserWriterSettings.CellsAndShapesOnWorksheetOrder)
				{
					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch(Exception ex)
			{
				string message = ex.Message.ToString();
				ExcelWrapper.Release(shape);
			}
		}

		////////////////////////////////////////////////////////
		private void AddChartSheetShape(Drarovex.Interop.Excel.Shape shape, 
										int originalCollectionIndex, 
										WorkSheetType workSheetType, int workSheetIndex, 
										int shapeIndex, object worksheet, 
										string sheetContextDescription, 
										ExcelVersionType excelVersionType,
										double sheetWidth, 
										double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Drawing shapes on a chart sheet keep the position the factory gives them; only
				// chart parts are moved by the Rename methods. A null wrapper or a failure
				// releases the shape.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper(mParserWriterSettings, shape, originalCollectionIndex, workSheetType, 
					workSheetIndex, shapeIndex, worksheet, sheetContextDescription, excelVersionType, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				switch (mParserWriterSettings.ShapesInChartSheetOrder)
				{
					case ShapesInChartSheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartSheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}		
		}		

		////////////////////////////////////////////////////////
		private void AddChartShapeShape(	Drarovex.Interop.Excel.Shape shape, int originalCollectionIndex, 
			string sheetContextDescription, double sheetWidth, double sheetHeight) 
		////////////////////////////////////////////////////////
		{
			try
			{
				// Shape inside an embedded chart. It is keyed by ShapesInChartShapeOrder and not
				// repositioned, and it is released on a null wrapper or a failure.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper(	mParserWriterSettings, shape, originalCollectionIndex,
																		sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				switch (mParserWriterSettings.ShapesInChartShapeOrder)
				{
					case ShapesInChartShapeOrder.TopLeftBottomRightByRow:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopLeftBottomRightByCol:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByRow:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInChartShapeOrder.TopRightBottomLeftByCol:
						// Put the line into the correct place in the SortedList.
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}			
		}		

		////////////////////////////////////////////////////////
		private void AddDiagramShape(Drarovex.Interop.Excel.Shape shape, int originalCollectionIndex, 
			string sheetContextDescription, double sheetWidth, double sheetHeight)
		////////////////////////////////////////////////////////
		{
			try
			{
				// Diagram members use the single key class ShapeWrappersInDiagramKey, with no
				// order setting involved.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper( mParserWriterSettings, shape, originalCollectionIndex, 
																		sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				// Put the line into the correct place in the SortedList.
				Add(new ShapeWrappersInDiagramKey(shapeWrapper), shapeWrapper);		
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}			
		}
        
		////////////////////////////////////////////////////////
		private void AddXPGroupShape(	Drarovex.Interop.Excel.Shape shape, 
										int originalCollectionIndex, 
										string sheetContextDescription, 
										ExcelVersionType excelVersionType, 
										double sheetWidth, 
										double sheetHeight)
		////////////////////////////////////////////////////////
		{
			try
			{
				// Members of a ShapeRange. This factory overload also receives the Excel version,
				// and the key follows ShapesInGroupOrder.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper( mParserWriterSettings, shape, originalCollectionIndex, 
																		sheetContextDescription, excelVersionType,
																		sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				switch (mParserWriterSettings.ShapesInGroupOrder)
				{
					case ShapesInGroupOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}
		}

		////////////////////////////////////////////////////////
		private void AddGroupShape(Drarovex.Interop.Excel.Shape shape, int originalCollectionIndex, 
			string sheetContextDescription, double sheetWidth, double sheetHeight)
		////////////////////////////////////////////////////////
		{
			try
			{
				// GroupItems members. The key is chosen as in AddXPGroupShape, but this path uses
				// the factory overload without a version argument.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper( mParserWriterSettings, shape, originalCollectionIndex, 
																		sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				switch (mParserWriterSettings.ShapesInGroupOrder)
				{
					case ShapesInGroupOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;

					case ShapesInGroupOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}			
		}

		////////////////////////////////////////////////////////
		private void AddShape(	Drarovex.Interop.Excel.Shape shape, 
								int originalCollectionIndex, 
								string sheetContextDescription, 
								double sheetWidth, 
								double sheetHeight )
		////////////////////////////////////////////////////////
		{
			try
			{
				// Single-shape path keyed by the worksheet order setting. It uses the factory
				// overload without sheet or version information and releases the shape on a null
				// wrapper or a failure.
				ShapeWrapper shapeWrapper = ShapeWrapper.CreateWrapper( mParserWriterSettings, shape, originalCollectionIndex, 
																		sheetContextDescription, sheetWidth, sheetHeight );
				if(shapeWrapper == null)
				{
					ExcelWrapper.Release(shape);
					return;
				}
				switch (mParserWriterSettings.CellsAndShapesOnWorksheetOrder)
				{
					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByRow:
						Add(new ShapeWrapperKeyTopLeftBottomRightByRow(shapeWrapper), shapeWrapper);	
						break;

					case CellsAndShapesOnWorksheetOrder.TopLeftBottomRightByCol:
						Add(new ShapeWrapperKeyTopLeftBottomRightByCol(shapeWrapper), shapeWrapper);	
						break;

					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByRow:
						Add(new ShapeWrapperKeyTopRightBottomLeftByRow(shapeWrapper), shapeWrapper);	
						break;
				
					case CellsAndShapesOnWorksheetOrder.TopRightBottomLeftByCol:
						Add(new ShapeWrapperKeyTopRightBottomLeftByCol(shapeWrapper), shapeWrapper);	
						break;

					default:
						break;
				}	
			}
			catch
			{
				ExcelWrapper.Release(shape);
			}		
		}

		////////////////////////////////////////////////////////
		public void Dispose()
		////////////////////////////////////////////////////////
		{
			// The foreach casts each stored value to IDisposable and disposes it; a value that
			// does not implement it throws InvalidCastException. Entries stay in the list, so
			// calling Dispose again reaches the same wrappers.
			foreach (IDisposable shw in this.Values)
			{
				shw.Dispose();
			}
		}

	} // End Of Class

} // end of namespace
