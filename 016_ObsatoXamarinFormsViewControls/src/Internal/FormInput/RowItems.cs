using System.Collections.Generic;
using System.Linq;

namespace Obsato.Xamarin.Forms.View.Controls.Internal.FormInput
{
    /// <summary>
    /// Which view names LayoutTemplate.ListViews returns.
    /// </summary>
    internal enum ListViewNamesCriteria
    {
        All,
        FullWidth
    }

    /// <summary>
    /// Auto columns take the width their views ask for; Fill columns share the width left.
    /// </summary>
    internal enum RowItemColumnWidthMode
    {
        Fill,
        Auto
    }

    /// <summary>
    /// Where an item sits across the input: under the start, the middle (the value) or the end.
    /// </summary>
    internal enum RowItemColumnVariableHorizontalAlignment
    {
        Start,
        Center,
        End
    }

    /// <summary>
    /// One row of a form input's layout, top to bottom.
    /// </summary>
    internal abstract class RowItem
    {
        internal abstract IEnumerable<string> ListViews();
    }

    /// <summary>
    /// A row holding one view across the whole width, e.g. the label or the prompt.
    /// </summary>
    internal sealed class RowItemFullWidth : RowItem
    {
        internal RowItemFullWidth(string viewName, RowItemColumnVariableHorizontalAlignment horizontalAlignment = RowItemColumnVariableHorizontalAlignment.Center)
        {
            ViewName = viewName;
            HorizontalAlignment = horizontalAlignment;
        }

        internal string ViewName { get; }

        internal RowItemColumnVariableHorizontalAlignment HorizontalAlignment { get; }

        internal override IEnumerable<string> ListViews()
        {
            yield return ViewName;
        }
    }

    /// <summary>
    /// A column of a row. Its views share the one cell, on top of each other, so that only the one
    /// visible in the current state shows.
    /// </summary>
    internal sealed class RowItemColumn
    {
        internal RowItemColumn(RowItemColumnWidthMode widthMode, RowItemColumnVariableHorizontalAlignment horizontalAlignment, params string[] viewNames)
        {
            WidthMode = widthMode;
            HorizontalAlignment = horizontalAlignment;
            ViewNames = viewNames;
        }

        internal RowItemColumnWidthMode WidthMode { get; }

        internal RowItemColumnVariableHorizontalAlignment HorizontalAlignment { get; }

        internal IReadOnlyList<string> ViewNames { get; }

        internal IEnumerable<string> ListViews()
        {
            return ViewNames;
        }
    }

    /// <summary>
    /// A row of columns side by side, e.g. a symbol, the value and an action. A bordered row gets a
    /// drawn border around it.
    /// </summary>
    internal sealed class RowItemColumnCollection : RowItem
    {
        internal RowItemColumnCollection(bool hasBorder, params RowItemColumn[] columns)
        {
            HasBorder = hasBorder;
            Columns = columns;
        }

        internal bool HasBorder { get; }

        internal IReadOnlyList<RowItemColumn> Columns { get; }

        internal override IEnumerable<string> ListViews()
        {
            return Columns.SelectMany(column => column.ViewNames);
        }
    }
}
