// Stand-in for the DevExpress WinForms suite: CheckEdit, a WinForms CheckBox whose EditValue is a bool.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
            : this(null)
        {
        }

        public CheckEdit(RepositoryItemCheckEdit properties)
            : base(properties)
        {
            EditValue = false;
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)PropertiesCore; }
        }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        /// <summary>The caption (Properties.Caption).</summary>
        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        public event EventHandler CheckedChanged;

        protected CheckBox CheckBox
        {
            get { return (CheckBox)InnerControl; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckEdit();
        }

        protected override Control CreateInnerControl()
        {
            var box = new CheckBox();
            box.CheckedChanged += (s, e) =>
            {
                if (!IsUpdatingEditor && !ChangeEditValue(box.Checked))
                    UpdateEditor();
            };
            return box;
        }

        protected override object ConvertEditValue(object value)
        {
            // Here, any value becomes a bool, and null or DBNull becomes false. The library's
            // CheckEdit keeps the value as set and compares it with Properties.ValueChecked and
            // ValueUnchecked.
            return value is bool ? value : value != null && !(value is DBNull) && Convert.ToBoolean(value);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            CheckBox.Text = Properties.Caption;
        }

        protected override void ShowEditValue()
        {
            CheckBox.Checked = Checked;
        }

        protected override void OnEditValueChanged()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
