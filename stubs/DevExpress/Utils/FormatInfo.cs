// Stand-in for the DevExpress WinForms suite: value formatting (type and format string).
using System;
using System.ComponentModel;

namespace DevExpress.Utils
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        public FormatInfo()
        {
            FormatString = string.Empty;
        }

        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        /// <summary>Text of a value under this format; plain ToString when no format applies.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            var formattable = value as IFormattable;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && formattable != null)
            {
                try
                {
                    return formattable.ToString(FormatString, null);
                }
                catch (FormatException)
                {
                }
            }
            return value.ToString();
        }
    }
}
