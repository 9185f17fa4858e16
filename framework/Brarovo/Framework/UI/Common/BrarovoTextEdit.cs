using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Brarovo.UI.Common.Helpers;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// What a BrarovoTextEdit accepts.
    /// </summary>
    public enum DataType
    {
        Text,
        Integer,
        Decimal
    }

    /// <summary>
    /// The settings of a BrarovoTextEdit.
    /// </summary>
    public class RepositoryItemBrarovoTextEdit : RepositoryItemTextEdit
    {
        private DataType dataType;
        private decimal minDecimalValue;
        private decimal maxDecimalValue = decimal.MaxValue;
        private bool allowNegativNumber;

        public DataType DataType
        {
            get { return dataType; }
            set { dataType = value; OnDataSettingsChanged(); }
        }

        public decimal MinDecimalValue
        {
            get { return minDecimalValue; }
            set { minDecimalValue = value; OnDataSettingsChanged(); }
        }

        public decimal MaxDecimalValue
        {
            get { return maxDecimalValue; }
            set { maxDecimalValue = value; OnDataSettingsChanged(); }
        }

        /// <summary>
        /// A minus sign may be typed (the range still applies).
        /// </summary>
        public bool AllowNegativNumber
        {
            get { return allowNegativNumber; }
            set { allowNegativNumber = value; OnDataSettingsChanged(); }
        }

        /// <summary>
        /// The editor's value is cleared when the data type, range or sign setting changes.
        /// </summary>
        public bool ClearValueOnProprtiesChange { get; set; }

        /// <summary>
        /// Shown when a number out of range (or not a number) is left in the editor; {0} and {1}
        /// are the minimum and maximum.
        /// </summary>
        public string ErrorMessage { get; set; }

        public string ErrorCaption { get; set; }

        internal event EventHandler DataSettingsChanged;

        private void OnDataSettingsChanged()
        {
            var handler = DataSettingsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// While typing, a numeric type lets through only the start of a number.
        /// </summary>
        public override bool IsValidText(string text)
        {
            if (!base.IsValidText(text))
                return false;
            if (dataType == DataType.Text || string.IsNullOrEmpty(text))
                return true;
            int start = allowNegativNumber && text[0] == '-' ? 1 : 0;
            bool separator = false;
            for (int i = start; i < text.Length; i++)
            {
                if (char.IsDigit(text[i]))
                    continue;
                if (dataType != DataType.Decimal || separator || (text[i] != '.' && text[i] != ','))
                    return false;
                separator = true;
            }
            return true;
        }

        /// <summary>
        /// True when the text is empty, or the data type is Text, or it is a number within
        /// MinDecimalValue..MaxDecimalValue.
        /// </summary>
        public bool IsAcceptedValue(string text)
        {
            if (dataType == DataType.Text || string.IsNullOrWhiteSpace(text))
                return true;
            decimal value;
            if (!decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                return false;
            if (dataType == DataType.Integer && value != decimal.Truncate(value))
                return false;
            if (value < 0 && !allowNegativNumber)
                return false;
            return value >= minDecimalValue && value <= maxDecimalValue;
        }

        public override BaseEdit CreateEditor()
        {
            return new BrarovoTextEdit(this);
        }
    }

    /// <summary>
    /// A text editor that, for a numeric DataType, accepts only numbers within
    /// MinDecimalValue..MaxDecimalValue and otherwise shows ErrorMessage/ErrorCaption when left.
    /// </summary>
    public class BrarovoTextEdit : TextEdit
    {
        public BrarovoTextEdit()
            : this(null)
        {
        }

        public BrarovoTextEdit(RepositoryItemBrarovoTextEdit properties)
            : base(properties)
        {
            Properties.DataSettingsChanged += PropertiesDataSettingsChanged;
            InnerControl.Validating += InnerControlValidating;
        }

        public new RepositoryItemBrarovoTextEdit Properties
        {
            get { return (RepositoryItemBrarovoTextEdit)PropertiesCore; }
        }

        public DataType DataType
        {
            get { return Properties.DataType; }
            set { Properties.DataType = value; }
        }

        public decimal MinDecimalValue
        {
            get { return Properties.MinDecimalValue; }
            set { Properties.MinDecimalValue = value; }
        }

        public decimal MaxDecimalValue
        {
            get { return Properties.MaxDecimalValue; }
            set { Properties.MaxDecimalValue = value; }
        }

        public bool AllowNegativNumber
        {
            get { return Properties.AllowNegativNumber; }
            set { Properties.AllowNegativNumber = value; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemBrarovoTextEdit();
        }

        private void PropertiesDataSettingsChanged(object sender, EventArgs e)
        {
            if (Properties.ClearValueOnProprtiesChange)
                EditValue = null;
        }

        private void InnerControlValidating(object sender, CancelEventArgs e)
        {
            if (Properties.IsAcceptedValue(Text))
                return;
            var message = string.IsNullOrEmpty(Properties.ErrorMessage)
                ? "Введите число от {0} до {1}."
                : Properties.ErrorMessage;
            GuiUtil.ShowErrorMessage(this, string.Format(message, MinDecimalValue, MaxDecimalValue),
                string.IsNullOrEmpty(Properties.ErrorCaption) ? "Ошибка ввода" : Properties.ErrorCaption);
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Properties.DataSettingsChanged -= PropertiesDataSettingsChanged;
            base.Dispose(disposing);
        }
    }
}
