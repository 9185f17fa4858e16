// Stand-in for the DevExpress WinForms suite: editor input masks.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MaskProperties
    {
        public MaskProperties()
        {
            EditMask = string.Empty;
            ShowPlaceHolders = true;
        }

        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }

        /// <summary>
        /// True when the text may be typed under this mask. A numeric mask takes digits only,
        /// plus one decimal separator when the mask has decimals and a leading minus when allowed.
        /// </summary>
        public bool IsValidText(string text, bool allowNegative)
        {
            if (MaskType != MaskType.Numeric || string.IsNullOrEmpty(text))
                return true;
            string mask = EditMask ?? string.Empty;
            bool decimals = mask.IndexOf('.') >= 0 || (mask.Length > 1 && (mask[0] == 'n' || mask[0] == 'f') && mask.Substring(1) != "0");
            bool separator = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsDigit(c))
                    continue;
                if (c == '-' && i == 0 && allowNegative)
                    continue;
                if ((c == '.' || c == ',') && decimals && !separator)
                {
                    separator = true;
                    continue;
                }
                return false;
            }
            return true;
        }
    }
}
