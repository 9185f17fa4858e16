using DevExpress.XtraGrid.Columns;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    public class BrarovoGridColumn : GridColumn
    {
        /// <summary>
        /// The Id of the data the column is bound to, when it shows data of another object.
        /// </summary>
        public object BoundedDataId { get; set; }
    }
}
