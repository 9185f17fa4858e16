// Stand-in for the DevExpress WinForms suite: DevExpress.Data (summary and sort enums, custom summary arguments).
using System;

namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }

    /// <summary>One step of a custom summary: Start, then Calculate per row, then Finalize.</summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike DevExpress, these arguments have no TotalValueReady flag that would let a handler
        /// end a summary's calculation early.
        /// </summary>
        public CustomSummaryEventArgs(object item, CustomSummaryProcess process, object fieldValue, object totalValue,
                                      int rowHandle, bool isTotalSummary)
        {
            Item = item;
            SummaryProcess = process;
            FieldValue = fieldValue;
            TotalValue = totalValue;
            RowHandle = rowHandle;
            IsTotalSummary = isTotalSummary;
        }

        public object Item { get; private set; }
        public CustomSummaryProcess SummaryProcess { get; private set; }
        public object FieldValue { get; private set; }
        public object TotalValue { get; set; }
        public int RowHandle { get; private set; }
        public bool IsTotalSummary { get; private set; }

        public bool IsGroupSummary
        {
            get { return !IsTotalSummary; }
        }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
