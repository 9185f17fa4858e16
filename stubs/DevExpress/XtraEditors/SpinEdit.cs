// Stand-in for the DevExpress WinForms suite: SpinEdit, a WinForms NumericUpDown kept within MinValue..MaxValue.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A number editor; EditValue is a decimal kept in Properties' range.</summary>
    public class SpinEdit : BaseEdit
    {
        public SpinEdit()
            : this(null)
        {
        }

        public SpinEdit(RepositoryItemSpinEdit properties)
            : base(properties)
        {
            EditValue = 0m;
        }

        public RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)PropertiesCore; }
        }

        public decimal Value
        {
            get { return EditValue is decimal ? (decimal)EditValue : 0m; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Value.ToString(CultureInfo.CurrentCulture); }
            set
            {
                decimal number;
                if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                    EditValue = number;
            }
        }

        protected NumericUpDown UpDown
        {
            get { return (NumericUpDown)InnerControl; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        /// <summary>
        /// Here the editor is a WinForms NumericUpDown, open to the whole decimal range until
        /// ApplyProperties narrows it; the DevExpress SpinEdit is a text editor with spin buttons,
        /// not a NumericUpDown.
        /// </summary>
        protected override Control CreateInnerControl()
        {
            var upDown = new NumericUpDown();
            upDown.Minimum = decimal.MinValue;
            upDown.Maximum = decimal.MaxValue;
            upDown.ValueChanged += UpDownValueChanged;
            return upDown;
        }

        protected override object ConvertEditValue(object value)
        {
            decimal number;
            try
            {
                number = value == null || value is DBNull ? 0m : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                number = Value;
            }
            return Properties.CheckValue(number);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = Properties;
            // A float value always shows two decimals in this stub, unlike DevExpress, where the
            // mask and display format decide the digits shown.
            UpDown.DecimalPlaces = p.IsFloatValue ? 2 : 0;
            UpDown.Minimum = p.MaxValue > p.MinValue ? p.MinValue : decimal.MinValue;
            UpDown.Maximum = p.MaxValue > p.MinValue ? p.MaxValue : decimal.MaxValue;
        }

        protected override void ShowEditValue()
        {
            decimal value = Value;
            if (value >= UpDown.Minimum && value <= UpDown.Maximum)
                UpDown.Value = value;
        }

        private void UpDownValueChanged(object sender, EventArgs e)
        {
            if (IsUpdatingEditor)
                return;
            if (!ChangeEditValue(UpDown.Value))
                UpdateEditor();
        }
    }
}
