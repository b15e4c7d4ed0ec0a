// Stand-in for the commercial control suite's chart data handling: the chart's Series or
// DataSource read into rows of labelled values, the label format strings, the drawn data shapes
// used for hit testing, and the layout of title and legend.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data
{
    /// <summary>One value: a data row ("series") and column ("item") with their labels.</summary>
    internal class ChartDataItem
    {
        public string SeriesLabel;
        public string ItemLabel;
        public double Value;
        public int Row;
        public int Column;
        public PaintElement PE;
    }

    internal class ChartDataRow
    {
        public string Label;
        public readonly List<ChartDataItem> Items = new List<ChartDataItem>();
    }
}

namespace Infragistics.UltraChart.Shared.Providers
{
    internal static class ChartDataProvider
    {
        private static readonly Regex Token = new Regex("<(ITEM_LABEL|SERIES_LABEL|DATA_VALUE)(?::([^>]*))?>");

        /// <summary>
        /// The rows to draw: each numeric series of <paramref name="series"/> with its points, or,
        /// when there is none, each row of a DataTable or DataView data source, labelled by its
        /// first text column, with one item per numeric column.
        /// </summary>
        public static List<ChartDataRow> GetRows(object dataSource, SeriesCollection series)
        {
            List<ChartDataRow> rows = new List<ChartDataRow>();
            if (series.Count > 0)
            {
                foreach (ISeries s in series)
                {
                    ChartDataRow row = new ChartDataRow { Label = s.Key };
                    NumericSeries numeric = s as NumericSeries;
                    if (numeric != null)
                    {
                        int column = 0;
                        foreach (NumericDataPoint point in numeric.Points)
                        {
                            if (!point.Empty)
                            {
                                row.Items.Add(new ChartDataItem { SeriesLabel = s.Key, ItemLabel = point.Label, Value = point.Value, Row = rows.Count, Column = column, PE = point.PE });
                            }
                            column++;
                        }
                    }
                    rows.Add(row);
                }
                return rows;
            }

            DataView view = dataSource as DataView;
            DataTable table = view != null ? view.Table : dataSource as DataTable;
            if (table == null)
            {
                return rows;
            }
            DataColumn labelColumn = null;
            List<DataColumn> valueColumns = new List<DataColumn>();
            foreach (DataColumn column in table.Columns)
            {
                if (column.DataType == typeof(string))
                {
                    labelColumn = labelColumn ?? column;
                }
                else if (IsNumeric(column.DataType))
                {
                    valueColumns.Add(column);
                }
            }
            IEnumerable<DataRow> dataRows = view != null ? ViewRows(view) : ToEnumerable(table.Rows);
            foreach (DataRow dataRow in dataRows)
            {
                if (dataRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                string label = labelColumn != null ? Convert.ToString(dataRow[labelColumn], CultureInfo.CurrentCulture) : string.Empty;
                ChartDataRow row = new ChartDataRow { Label = label };
                for (int c = 0; c < valueColumns.Count; c++)
                {
                    object value = dataRow[valueColumns[c]];
                    if (value != DBNull.Value)
                    {
                        row.Items.Add(new ChartDataItem { SeriesLabel = label, ItemLabel = valueColumns[c].ColumnName, Value = Convert.ToDouble(value, CultureInfo.InvariantCulture), Row = rows.Count, Column = c });
                    }
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// <paramref name="format"/> with &lt;ITEM_LABEL&gt;, &lt;SERIES_LABEL&gt; and
        /// &lt;DATA_VALUE[:format]&gt; replaced. For example "&lt;SERIES_LABEL&gt;: &lt;DATA_VALUE:0&gt;"
        /// gives "Translated: 12".
        /// </summary>
        public static string Format(string format, string seriesLabel, string itemLabel, double value)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            return Token.Replace(format, match =>
            {
                switch (match.Groups[1].Value)
                {
                    case "ITEM_LABEL":
                        return itemLabel ?? string.Empty;
                    case "SERIES_LABEL":
                        return seriesLabel ?? string.Empty;
                    default:
                        return match.Groups[2].Success ? value.ToString(match.Groups[2].Value, CultureInfo.CurrentCulture)
                                                       : value.ToString(CultureInfo.CurrentCulture);
                }
            });
        }

        public static string Format(string format, ChartDataItem item)
        {
            return Format(format, item.SeriesLabel, item.ItemLabel, item.Value);
        }

        private static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        private static IEnumerable<DataRow> ToEnumerable(DataRowCollection rows)
        {
            foreach (DataRow row in rows)
            {
                yield return row;
            }
        }

        private static IEnumerable<DataRow> ViewRows(DataView view)
        {
            foreach (DataRowView rowView in view)
            {
                yield return rowView.Row;
            }
        }
    }
}

namespace Infragistics.UltraChart.Core.Primitives
{
    /// <summary>A drawn data element: its outline, for highlighting and hit testing, and its data.</summary>
    internal class DataPrimitive : IDisposable
    {
        public DataPrimitive(GraphicsPath path, ChartDataItem item)
        {
            Path = path;
            Item = item;
        }

        public GraphicsPath Path { get; private set; }

        public ChartDataItem Item { get; private set; }

        public void Dispose()
        {
            Path.Dispose();
        }
    }
}

namespace Infragistics.UltraChart.Core.Layout
{
    internal static class ChartLayout
    {
        /// <summary>Takes the title band off the top of <paramref name="area"/>.</summary>
        public static Rectangle TakeTitle(ref Rectangle area, TitleAppearance title)
        {
            MarginsAppearance m = title.Margins;
            Rectangle band = new Rectangle(area.X + m.Left, area.Y + m.Top, Math.Max(0, area.Width - m.Left - m.Right), title.Extent);
            int used = title.Extent + m.Top + m.Bottom;
            area = new Rectangle(area.X, area.Y + used, area.Width, Math.Max(0, area.Height - used));
            return band;
        }

        /// <summary>Takes a legend of <paramref name="size"/> off the side of <paramref name="area"/>
        /// that <paramref name="location"/> names.</summary>
        public static Rectangle TakeLegend(ref Rectangle area, LegendLocation location, Size size)
        {
            Rectangle legend;
            switch (location)
            {
                case LegendLocation.Top:
                    legend = new Rectangle(area.X, area.Y, area.Width, size.Height);
                    area = new Rectangle(area.X, area.Y + size.Height, area.Width, Math.Max(0, area.Height - size.Height));
                    break;
                case LegendLocation.Bottom:
                    legend = new Rectangle(area.X, area.Bottom - size.Height, area.Width, size.Height);
                    area = new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - size.Height));
                    break;
                default:
                    legend = new Rectangle(area.Right - size.Width, area.Y, size.Width, area.Height);
                    area = new Rectangle(area.X, area.Y, Math.Max(0, area.Width - size.Width), area.Height);
                    break;
            }
            return legend;
        }
    }
}
