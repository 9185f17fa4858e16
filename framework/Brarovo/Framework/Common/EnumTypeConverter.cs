/*
 * Converts enum values to the text of their description attribute, or their name, and back, for
 * property grids and other TypeDescriptor users. GetText serves both directions, so what is shown
 * is exactly what parses back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Brarovo.Framework.Attributes;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Shows each enum value by the text of its LocalizedDescription, else its Description, else
    /// its name, and converts that text back to the value.
    /// </summary>
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                var text = GetText(value);
                if (text != null)
                    return text;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                // Every value is tested in Enum.GetValues order with an exact, case-sensitive
                // match; if two values share a text, the first one wins.
                foreach (var item in Enum.GetValues(EnumType))
                {
                    if (GetText(item) == text)
                        return item;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        private string GetText(object value)
        {
            // A value with no named member, such as a combination of flags, gives no field and
            // null text, so ConvertTo falls back to the base conversion.
            var name = Enum.GetName(EnumType, value);
            var field = name == null ? null : EnumType.GetField(name);
            if (field == null)
                return null;
            // When a field has both attributes, the LocalizedDescription sorts first and its
            // resource text is used.
            var description = field.GetCustomAttributes(typeof(DescriptionAttribute), false)
                .Cast<DescriptionAttribute>()
                .OrderBy(a => a is LocalizedDescriptionAttribute ? 0 : 1)
                .FirstOrDefault();
            return description != null ? description.Description : name;
        }
    }
}
