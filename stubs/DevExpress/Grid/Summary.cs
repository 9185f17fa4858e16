// Stand-in for the DevExpress WinForms suite: grid summary items (column footers and group summaries).
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }

    /// <summary>A summary: its kind, the row property it adds up and the format of its text.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem()
            : this(SummaryItemType.None, string.Empty, string.Empty)
        {
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName ?? string.Empty;
            DisplayFormat = displayFormat ?? string.Empty;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }

        /// <summary>The summary value under DisplayFormat ("{0}" when none is set).</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null)
                return string.Empty;
            var format = string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat;
            try
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            catch (FormatException)
            {
                return value.ToString();
            }
        }
    }

    /// <summary>A total summary shown in a column's footer cell.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem()
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }
    }

    /// <summary>A group summary (kept; the stand-in does not group rows).</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter,
                                    string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridSummaryItemCollection : List<GridSummaryItem>
    {
    }
}
