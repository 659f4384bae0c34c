using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// Measures and places the rows of a form input. Every row is inset by HorizontalInset on both
    /// sides, where a bordered row draws its border; rows with nothing visible take no space.
    /// </summary>
    internal static class LayoutUtilities
    {
        internal const double HorizontalInset = 10;
        internal const double BorderVerticalPadding = 8;
        internal const double ColumnSpacing = 8;
        internal const double RowSpacing = 4;

        /// <summary>
        /// Auto columns are measured and take what their widest view asks; the Fill columns of the
        /// row share what is left equally.
        /// </summary>
        internal static void CalculateColumnWidths(double widthConstraint, LayoutTemplate template, FormInputViewCollection childViews, LayoutMeasurements measurements)
        {
            foreach (var row in template.Rows.OfType<RowItemColumnCollection>())
            {
                var available = widthConstraint - 2 * HorizontalInset - ColumnSpacing * (row.Columns.Count - 1);
                foreach (var column in row.Columns.Where(c => c.WidthMode == RowItemColumnWidthMode.Auto))
                {
                    childViews.MeasureChildren(available, double.PositiveInfinity, column.ListViews());
                    var width = column.ListViews().Select(name => childViews.SizeOf(name).Width).DefaultIfEmpty(0).Max();
                    measurements.SetColumnWidth(column, width);
                    available -= width;
                }

                var fillColumns = row.Columns.Where(c => c.WidthMode == RowItemColumnWidthMode.Fill).ToList();
                foreach (var column in fillColumns)
                {
                    measurements.SetColumnWidth(column, Math.Max(0, available / fillColumns.Count));
                }
            }
        }

        /// <summary>
        /// The rows' heights added up with the spacing between them. A row is as tall as its
        /// tallest view, plus the padding inside its border.
        /// </summary>
        internal static double CalculateHeight(LayoutTemplate template, FormInputViewCollection childViews, LayoutMeasurements measurements)
        {
            var height = 0.0;
            foreach (var row in template.Rows)
            {
                var rowHeight = row.ListViews().Select(name => childViews.SizeOf(name).Height).DefaultIfEmpty(0).Max();
                if (rowHeight > 0 && row is RowItemColumnCollection columns && columns.HasBorder)
                {
                    rowHeight += 2 * BorderVerticalPadding;
                }

                measurements.SetRowHeight(row, rowHeight);
                if (rowHeight > 0)
                {
                    height += (height > 0 ? RowSpacing : 0) + rowHeight;
                }
            }

            return height;
        }

        /// <summary>
        /// Places every view and border in the region, row by row from the top. Column widths are
        /// worked out again for the width given, which may differ from the measured one.
        /// </summary>
        internal static void Produce(double x, double y, double width, double height, LayoutTemplate template, IDictionary<RowItemColumnCollection, FormInputSkiaCanvas> borders, FormInputViewCollection childViews, LayoutMeasurements measurements)
        {
            CalculateColumnWidths(width, template, childViews, measurements);

            var top = y;
            foreach (var row in template.Rows)
            {
                var rowHeight = measurements.GetRowHeight(row);
                if (rowHeight <= 0)
                {
                    continue;
                }

                if (row is RowItemFullWidth fullWidth)
                {
                    childViews.LayoutView(fullWidth.ViewName, new Rectangle(x + HorizontalInset, top, width - 2 * HorizontalInset, rowHeight));
                }
                else if (row is RowItemColumnCollection columns)
                {
                    var padding = 0.0;
                    if (columns.HasBorder && borders.TryGetValue(columns, out var border))
                    {
                        border.Layout(new Rectangle(x, top, width, rowHeight));
                        padding = BorderVerticalPadding;
                    }

                    var left = x + HorizontalInset;
                    foreach (var column in columns.Columns)
                    {
                        var columnWidth = measurements.GetColumnWidth(column);
                        foreach (var name in column.ViewNames)
                        {
                            childViews.LayoutView(name, new Rectangle(left, top + padding, columnWidth, rowHeight - 2 * padding));
                        }

                        left += columnWidth + ColumnSpacing;
                    }
                }

                top += rowHeight + RowSpacing;
            }
        }
    }
}
