// Stand-in for the DevExpress WinForms suite: spin editor settings (range, whole or decimal numbers).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private bool isFloatValue = true;

        /// <summary>Least value; with MaxValue not above it there is no range.</summary>
        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        /// <summary>The value kept within MinValue..MaxValue, whole unless IsFloatValue.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!isFloatValue)
                value = decimal.Round(value);
            if (maxValue > minValue)
                value = value < minValue ? minValue : value > maxValue ? maxValue : value;
            return value;
        }

        public override BaseEdit CreateEditor()
        {
            return new SpinEdit(this);
        }
    }
}
