/*
 * Converts bools to and from the yes and no texts in CommonTexts, passing every other case on to
 * BooleanConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Brarovo.Common.Props;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Shows a bool as a localized yes or no and converts that text back.
    /// </summary>
    public class BooleanTypeConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only a bool bound for string becomes the localized text; other targets use the base
            // conversion.
            if (destinationType == typeof(string) && value is bool)
                return (bool)value ? CommonTexts.Yes : CommonTexts.No;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                // The match is trimmed and ignores letter case, so the Yes text in capitals or
                // with spaces around it still gives true.
                text = text.Trim();
                if (string.Equals(text, CommonTexts.Yes, StringComparison.OrdinalIgnoreCase))
                    return true;
                if (string.Equals(text, CommonTexts.No, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            // Text that matches neither, such as "True", falls through to BooleanConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
