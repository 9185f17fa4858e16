// Stand-in for the DevExpress WinForms suite: value formatting (type and format string).
using System;
using System.ComponentModel;
using System.Globalization;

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

        /// <summary>
        /// Text of a value under FormatString (a .NET format, or a composite one holding {0});
        /// plain ToString when no format string is set or it does not apply.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            var formattable = value as IFormattable;
            if (!string.IsNullOrEmpty(FormatString) && formattable != null)
            {
                try
                {
                    return FormatString.Contains("{0")
                        ? string.Format(CultureInfo.CurrentCulture, FormatString, value)
                        : formattable.ToString(FormatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return value.ToString();
        }
    }
}
