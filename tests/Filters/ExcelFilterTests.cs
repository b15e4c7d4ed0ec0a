using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Drarovex.Filters.PlugIns.Excel;
using Drarovex.Interop.FilterFrameworkComApi;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Garletor.Tests.Filters
{
    /// <summary>The filter sets the thread's culture as it starts Excel; it is put back after each test.</summary>
    public class ExcelFilterTests : IDisposable
    {
        /// <summary>
        /// This is taken when the instance is built. xUnit builds one instance per test, so each
        /// test puts back the culture it started with.
        /// </summary>
        private readonly CultureInfo mCulture = Thread.CurrentThread.CurrentCulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = mCulture;
        }

        /// <summary>
        /// This is what the filter gives for MakeWorkbook's file. The hidden row and the number 42
        /// do not appear, bold on Total becomes bold="on", and the comment follows the cells of its
        /// sheet.
        /// </summary>
        private const string Extracted =
            "<worksheet><name>Prices</name>" +
            "<cell><cf font=\"Calibri\" size=\"11\">Hello</cf></cell>" +
            "<cell><cf font=\"Calibri\" size=\"11\" bold=\"on\">Total</cf></cell>" +
            "<comment><cf font=\"Calibri\" size=\"11\">Check the sum</cf></comment></worksheet>" +
            "<worksheet><name>Notes</name><cell><cf font=\"Calibri\" size=\"11\">World</cf></cell></worksheet>";

        /// <summary>The host's side: writes what the filter sends as one tagged document.</summary>
        private class TaggedDocument : IEvents
        {
            internal readonly StringBuilder Content = new StringBuilder();
            /// <summary>
            /// Tags and text are appended in the order they arrive, so Content is the whole
            /// document as one string.
            /// </summary>
            public void Tag(TagProperties tag) { Content.Append(tag.TagContent); }
            public void Text(TextProperties text) { Content.Append(text.Text); }
            public void CustomInfo(CustomInfoProperties info) { }
            public void EndOfInput() { }
        }

        private static IEvents CreateFilter(IEvents output)
        {
            // The merger gets the host's sink as its output; the value returned is the side the
            // reader writes into.
            return ((IFilterComponent)new FormattingTagMerger()).Initialise(1033, "", null, null, output);
        }

        /// <summary>Two sheets; "Total" is bold and has a comment; row 3 ("Secret") and the number are not text to translate.</summary>
        private static string MakeWorkbook()
        {
            // A random file name in the temp folder keeps tests that run together from sharing a
            // workbook.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            XSSFWorkbook workbook = new XSSFWorkbook();
            ISheet prices = workbook.CreateSheet("Prices");
            prices.CreateRow(0).CreateCell(0).SetCellValue("Hello");
            IRow row = prices.CreateRow(1);
            ICell total = row.CreateCell(0);
            total.SetCellValue("Total");
            IFont bold = workbook.CreateFont();
            bold.IsBold = true;
            total.CellStyle = workbook.CreateCellStyle();
            total.CellStyle.SetFont(bold);
            row.CreateCell(1).SetCellValue(42);
            IComment comment = prices.CreateDrawingPatriarch().CreateCellComment(new XSSFClientAnchor(0, 0, 0, 0, 2, 1, 4, 4));
            comment.String = new XSSFRichTextString("Check the sum");
            total.CellComment = comment;
            IRow hidden = prices.CreateRow(2);
            hidden.CreateCell(0).SetCellValue("Secret");
            // ZeroHeight hides the row. It must be left out of extraction and left unchanged on
            // write back.
            hidden.ZeroHeight = true;
            workbook.CreateSheet("Notes").CreateRow(0).CreateCell(0).SetCellValue("World");
            using (FileStream file = File.Create(path))
            {
                workbook.Write(file);
            }
            return path;
        }

        private static string Extract(string path)
        {
            TaggedDocument document = new TaggedDocument();
            new WorkBook(path).DoForwardConversion(CreateFilter(document));
            return document.Content.ToString();
        }

        [Fact]
        public void ExtractionGivesSheetsCellsFormattingAndCommentsButNoHiddenRow()
        {
            Assert.Equal(Extracted, Extract(MakeWorkbook()));
        }

        [Fact]
        public void WritingBackChangesCellsCommentsAndSheetNamesAndKeepsFormatting()
        {
            string path = MakeWorkbook();
            // Each replacement matches between > and <, so it changes text only and never
            // attributes or tag names. Prices is the sheet name inside <name>.
            string translated = Extract(path).Replace(">Hello<", ">Hallo<").Replace(">Total<", ">Summe<")
                .Replace(">Check the sum<", ">Summe prüfen<").Replace(">Prices<", ">Preise<");

            new WorkBook(path).DoBackwardConversion(translated);

            using (FileStream file = File.OpenRead(path))
            {
                IWorkbook workbook = new XSSFWorkbook(file);
                ISheet sheet = workbook.GetSheetAt(0);
                ICell total = sheet.GetRow(1).GetCell(0);
                XSSFRichTextString totalText = (XSSFRichTextString)total.RichStringCellValue;
                Assert.Equal("Preise", sheet.SheetName);
                Assert.Equal("Hallo", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Summe", totalText.String);
                // The bold run survives, so the cf formatting is written back and not only the
                // text.
                Assert.True(totalText.GetFontOfFormattingRun(0).IsBold);
                Assert.Equal("Summe prüfen", total.CellComment.String.String);
                // The hidden row was never extracted, so it keeps its text.
                Assert.Equal("Secret", sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal("World", workbook.GetSheetAt(1).GetRow(0).GetCell(0).StringCellValue);
            }
        }

        [Fact]
        public void MergerFoldsFormattingNestedDeeperThanTwoAndDropsEmptyPairs()
        {
            TaggedDocument document = new TaggedDocument();
            IEvents filter = CreateFilter(document);
            // This nests three cf levels: a is bold, b adds italic, c adds underline. The output
            // folds the third level into one second-level tag that carries italic and underline
            // together, so nothing nests deeper than two.
            foreach (string part in new[] { "<cf bold=\"on\">", "a", "<cf italic=\"on\">", "b", "<cf underline=\"on\">", "c", "</cf>", "</cf>", "e", "</cf>" })
            {
                if (part.StartsWith("<"))
                {
                    filter.Tag(new TagPropertiesClass { TagContent = part });
                }
                else
                {
                    filter.Text(new TextProperties { Text = part });
                }
            }
            filter.EndOfInput();

            Assert.Equal("<cf bold=\"on\">a<cf italic=\"on\">b</cf><cf italic=\"on\" underline=\"on\">c</cf>e</cf>", document.Content.ToString());
        }

        [Fact]
        public void MergerKeepsADecimalFontSizeWhereTheLocaleUsesACommaSeparator()
        {
            // de-DE writes decimals with a comma. The size must still come out as 10.5, not 10,5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            TaggedDocument document = new TaggedDocument();
            IEvents filter = CreateFilter(document);
            filter.Tag(new TagPropertiesClass { TagContent = "<cf size=\"10.5\">" });
            filter.Text(new TextProperties { Text = "a" });
            filter.Tag(new TagPropertiesClass { TagContent = "</cf>" });
            filter.EndOfInput();

            Assert.Equal("<cf size=\"10.5\">a</cf>", document.Content.ToString());
        }
    }
}
