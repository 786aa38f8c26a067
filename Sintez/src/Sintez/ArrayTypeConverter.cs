/*
 * Every conversion yields an empty string, so array properties show no summary text in a property
 * grid.
 */
using System;

namespace Sintez
{
    class ArrayTypeConverter: System.ComponentModel.ArrayConverter
    {
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            return "";
        }
    }
}
