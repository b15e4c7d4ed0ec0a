using System.Collections;
using Drarovex.Filters.PlugIns.Excel.EDocElements;
using Drarovex.Filters.PlugIns.Excel.ExcelWrappers;
using Drarovex.Filters.PlugIns.Excel.InternalSettings;
using Drarovex.Filters.PlugIns.OfficeCore.Exceptions;
using Drarovex.Interop.FilterFrameworkComApi;

namespace Drarovex.Filters.PlugIns.Excel
{
    /// <summary>
    /// The parser and the writer of a workbook file. The forward conversion sends the text of
    /// every sheet, with its structure and formatting tags, to the host's events; the backward
    /// conversion takes the translated tagged document, writes its texts back into the same
    /// places of the workbook and saves it.
    /// </summary>
    public class WorkBook
    {
        private readonly string mFilePath;

        public WorkBook(string filePath)
        {
            mFilePath = filePath;
        }

        /// <summary>
        /// Sends the workbook's text to <paramref name="output"/>, then EndOfInput. Excel is
        /// closed, and the lock on it released, also when this fails.
        /// </summary>
        public void DoForwardConversion(IEvents output)
        {
            ParserWriterSettings settings = new ParserWriterSettings();
            ExcelWrapper excel = new ExcelWrapper(mFilePath, settings);
            try
            {
                excel.StartExcelAndOpenWorkbook();
                WorkSheetWrapperCollection sheets = new WorkSheetWrapperCollection(excel.Workbook, settings, excel.Application);
                foreach (WorkSheetWrapper sheet in sheets.Values)
                {
                    sheet.DoForwardConversion(output, excel.Workbook, excel.Application, sheets.mPivtableDatas, excel.ExcelVersionType);
                }
                output.EndOfInput();
            }
            finally
            {
                excel.CloseAndReleaseWorkbookAndExcel(false);
            }
        }

        /// <summary>
        /// Writes a tagged document, as the forward conversion made it (texts may be changed),
        /// back into the workbook and saves the workbook. Its sheets, cells and shapes must be
        /// those of the workbook, in the same order.
        /// </summary>
        public void DoBackwardConversion(string taggedDocument)
        {
            ArrayList documentSheets = GetSheets(EDocElementCollection.Read(taggedDocument));
            ParserWriterSettings settings = new ParserWriterSettings();
            ExcelWrapper excel = new ExcelWrapper(mFilePath, settings);
            bool written = false;
            try
            {
                excel.StartExcelAndOpenWorkbook();
                WorkSheetWrapperCollection sheets = new WorkSheetWrapperCollection(excel.Workbook, settings, excel.Application);
                if (documentSheets.Count != sheets.Count)
                {
                    throw new DocumentStructureException("The DRAROVEXTag document has " + documentSheets.Count + " sheets, the workbook " + sheets.Count + ".\r\nPlease check if the structure of DRAROVEXTag document or the workbook was changed.");
                }
                for (int i = 0; i < sheets.Count; i++)
                {
                    ((WorkSheetWrapper)sheets.GetByIndex(i)).DoBackwardConversion((EDocElementCollection)documentSheets[i], excel.Workbook, excel.Application, sheets.mPivtableDatas, excel.ExcelVersionType);
                }
                written = true;
            }
            finally
            {
                excel.CloseAndReleaseWorkbookAndExcel(written);
            }
        }

        /// <summary>The worksheet and chart sheet blocks of the document, each with its tags.</summary>
        private static ArrayList GetSheets(EDocElementCollection document)
        {
            ArrayList sheets = new ArrayList();
            EDocElementCollection sheet = null;
            for (int i = 0; i < document.Count; i++)
            {
                EDocElement docElement = document[i];
                if (docElement.IsWorkSheetStart(WorkSheetType.worksheet) || docElement.IsWorkSheetStart(WorkSheetType.chartsheet))
                {
                    sheet = new EDocElementCollection();
                }
                if (sheet != null)
                {
                    sheet.Add(docElement);
                }
                if (sheet != null && (docElement.IsWorkSheetEnd(WorkSheetType.worksheet) || docElement.IsWorkSheetEnd(WorkSheetType.chartsheet)))
                {
                    sheets.Add(sheet);
                    sheet = null;
                }
            }
            return sheets;
        }
    }
}
