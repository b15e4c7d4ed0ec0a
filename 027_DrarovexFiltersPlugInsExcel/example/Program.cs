// The filter host's part, in short: make a small workbook (or take the one given), let the spreadsheet filter extract its
// text into a tagged document (through the formatting tag merger, as the host chains them),
// translate the texts, write them back and save the workbook.
using System;
using System.IO;
using System.Text;
using Drarovex.Filters.PlugIns.Excel;
using Drarovex.Interop.FilterFrameworkComApi;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

class Program
{
    /// <summary>Writes the events it receives as one tagged document.</summary>
    class TaggedDocument : IEvents
    {
        public readonly StringBuilder Content = new StringBuilder();
        public void Tag(TagProperties tag) { Content.Append(tag.TagContent); }
        public void Text(TextProperties text) { Content.Append(text.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")); }
        public void CustomInfo(CustomInfoProperties info) { }
        public void EndOfInput() { }
    }

    static void Main(string[] args)
    {
        string path = Path.GetFullPath(args.Length > 0 ? args[0] : "example.xlsx");
        if (args.Length == 0)
            MakeWorkbook(path);

        TaggedDocument document = new TaggedDocument();
        IEvents filter = ((IFilterComponent)new FormattingTagMerger()).Initialise(1033, "", null, null, document);
        new WorkBook(path).DoForwardConversion(filter);
        Console.WriteLine("Extracted:\n" + document.Content);

        string translated = document.Content.ToString()
            .Replace(">Hello<", ">Hallo<").Replace(">Total<", ">Summe<")
            .Replace(">Check the sum<", ">Summe prüfen<").Replace(">Prices<", ">Preise<");
        new WorkBook(path).DoBackwardConversion(translated);

        TaggedDocument check = new TaggedDocument();
        new WorkBook(path).DoForwardConversion(((IFilterComponent)new FormattingTagMerger()).Initialise(1033, "", null, null, check));
        Console.WriteLine("\nWritten back to " + path + ":\n" + check.Content);
    }

    static void MakeWorkbook(string path)
    {
        XSSFWorkbook workbook = new XSSFWorkbook();
        ISheet prices = workbook.CreateSheet("Prices");
        prices.CreateRow(0).CreateCell(0).SetCellValue("Hello");
        ICell total = prices.CreateRow(1).CreateCell(0);
        total.SetCellValue("Total");
        IFont bold = workbook.CreateFont();
        bold.IsBold = true;
        total.CellStyle = workbook.CreateCellStyle();
        total.CellStyle.SetFont(bold);
        prices.GetRow(1).CreateCell(1).SetCellValue(42);
        IComment comment = prices.CreateDrawingPatriarch().CreateCellComment(new XSSFClientAnchor(0, 0, 0, 0, 2, 1, 4, 4));
        comment.String = new XSSFRichTextString("Check the sum");
        total.CellComment = comment;
        workbook.CreateSheet("Notes").CreateRow(0).CreateCell(0).SetCellValue("World");
        using (FileStream file = File.Create(path))
        {
            workbook.Write(file);
        }
    }
}
