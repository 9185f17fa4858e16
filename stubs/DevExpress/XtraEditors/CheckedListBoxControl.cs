// Stand-in for the DevExpress WinForms suite: CheckedListBoxControl, a WinForms CheckedListBox of items with a value and a check state.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value, CheckState checkState)
        {
            Value = value;
            CheckState = checkState;
        }

        public object Value { get; set; }
        /// <summary>
        /// Setting CheckState on a listed item does not update the shown check box in this stub;
        /// the library's control redraws the item when its state changes.
        /// </summary>
        public CheckState CheckState { get; set; }

        internal CheckedListBoxControl Owner { get; set; }

        public override string ToString()
        {
            return Owner != null ? Owner.GetItemText(Value) : Convert.ToString(Value);
        }
    }

    public class CheckedListBoxItemCollection : DevExpress.Utils.ChangedCollection<CheckedListBoxItem>
    {
        public int Add(object value, bool isChecked)
        {
            Add(new CheckedListBoxItem(value, isChecked ? CheckState.Checked : CheckState.Unchecked));
            return Count - 1;
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A list of items with check boxes. A check by the user sets the item's CheckState and raises
    /// ItemCheck with the item's index and new state; adding items raises nothing.
    /// </summary>
    public class CheckedListBoxControl : Control, ISupportInitialize
    {
        private readonly CheckedListBox listBox = new CheckedListBox();
        private bool filling;
        private string displayMember = string.Empty;

        public CheckedListBoxControl()
        {
            Items = new Controls.CheckedListBoxItemCollection();
            Items.Changed += (s, e) => Fill();
            listBox.Dock = DockStyle.Fill;
            listBox.IntegralHeight = false;
            listBox.ItemCheck += ListBoxItemCheck;
            Controls.Add(listBox);
        }

        public Controls.CheckedListBoxItemCollection Items { get; private set; }

        public bool CheckOnClick
        {
            get { return listBox.CheckOnClick; }
            set { listBox.CheckOnClick = value; }
        }

        public int ColumnWidth
        {
            get { return listBox.ColumnWidth; }
            set { listBox.ColumnWidth = value; }
        }

        public bool MultiColumn
        {
            get { return listBox.MultiColumn; }
            set { listBox.MultiColumn = value; }
        }

        /// <summary>Property of the item values shown as their text.</summary>
        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; Fill(); }
        }

        public event Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; the library's control defers its updates
        /// from BeginInit until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Text of an item value: its DisplayMember property when set, else ToString.</summary>
        public string GetItemText(object value)
        {
            if (value != null && displayMember.Length > 0)
            {
                var property = TypeDescriptor.GetProperties(value)[displayMember];
                if (property != null)
                    return Convert.ToString(property.GetValue(value));
            }
            return Convert.ToString(value);
        }

        private void Fill()
        {
            filling = true;
            try
            {
                listBox.BeginUpdate();
                listBox.Items.Clear();
                foreach (var item in Items)
                {
                    item.Owner = this;
                    listBox.Items.Add(item, item.CheckState);
                }
                listBox.EndUpdate();
            }
            finally
            {
                filling = false;
            }
        }

        private void ListBoxItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (filling || e.Index < 0 || e.Index >= Items.Count)
                return;
            Items[e.Index].CheckState = e.NewValue;
            ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(e.Index, e.NewValue));
        }
    }
}
