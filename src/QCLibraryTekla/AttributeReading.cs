using System;
using System.Collections;

namespace QCLibraryTekla
{
    /// <summary>
    /// Reads values from a Hashtable filled by GetAllReportProperties or GetIntegerUserProperties.
    /// </summary>
    public static class AttributeReading
    {
        /// True when the name holds a non-zero integer, such as the 0/1 flags QC_SHAPE_EDIT and QC_DOBLADO.
        public static bool GetBoolValue(Hashtable attributes, string name)
        {
            return attributes.ContainsKey(name) && Convert.ToInt32(attributes[name]) != 0;
        }

        /// The value as a double, whether held as a double, an int or a number written as a string;
        /// the default when the name is missing or its value is empty.
        public static double GetDoubleValue(Hashtable attributes, string name, double defaultValue)
        {
            object value = attributes[name];
            return Convert.ToString(value) == string.Empty ? defaultValue : Convert.ToDouble(value);
        }

        public static string GetStringValue(Hashtable attributes, string name)
        {
            return Convert.ToString(attributes[name]);
        }

        /// Written the same way a bent bar's side is, so that it reads back as the same number.
        public static string GetDoubleValueToString(Hashtable attributes, string name, double defaultValue)
        {
            return GetDoubleValue(attributes, name, defaultValue).ToString();
        }
    }
}
