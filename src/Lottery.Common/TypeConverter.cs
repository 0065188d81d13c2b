/*
 * Turns loosely typed values into ints, doubles, bools, dates and enums, and joins sequences into
 * text. Each object overload handles null and DBNull first and takes a value that already has the
 * wanted type as it is. Any other value is formatted as text and passed to the matching string
 * parser, so each type's parsing rules live in one method. The int, double and bool parsers trim
 * the text and read it with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lottery.Common
{
    /// <summary>
    /// Converts the values read from the database: anything that cannot be read as the wanted
    /// type gives the default value instead of an error.
    /// </summary>
    public static class TypeConverter
    {
        public static int ObjectToInt(this object expression)
        {
            return ObjectToInt(expression, 0);
        }

        public static int ObjectToInt(this object expression, int defValue)
        {
            if (expression == null || expression is DBNull)
                return defValue;
            // A bool is mapped to 1 or 0 here because its text, "True" or "False", would fail the
            // integer parse.
            if (expression is bool flag)
                return flag ? 1 : 0;
            // For example, the double 3.5 formats as "3.5", which the integer parse rejects, so
            // the result is defValue rather than a rounded 3; a long beyond the int range also
            // gives defValue.
            return StrToInt(Convert.ToString(expression, CultureInfo.InvariantCulture), defValue);
        }

        public static int ToInt(this object expression)
        {
            return ObjectToInt(expression, 0);
        }

        public static int StrToInt(string str)
        {
            return StrToInt(str, 0);
        }

        public static int StrToInt(string str, int defValue)
        {
            int value;
            // NumberStyles.Integer allows a sign and surrounding spaces but no decimal point or
            // group separator: " -12 " gives -12, "1,000" gives defValue.
            if (str != null && int.TryParse(str.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return value;
            return defValue;
        }

        public static double StrToDouble(string str, double defValue)
        {
            double value;
            if (str != null && double.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return defValue;
        }

        public static bool ObjectToBool(object expression, bool defValue)
        {
            if (expression == null || expression is DBNull)
                return defValue;
            if (expression is bool flag)
                return flag;
            return StrToBool(Convert.ToString(expression, CultureInfo.InvariantCulture), defValue);
        }

        /// <summary>
        /// Reads "true"/"false" in any case, and a number as true when it is not zero.
        /// </summary>
        public static bool StrToBool(string str, bool defValue)
        {
            if (str == null)
                return defValue;
            bool value;
            // bool.TryParse ignores case. Then any number counts: "0.0" gives false, "2" gives
            // true, and "yes" gives defValue.
            if (bool.TryParse(str.Trim(), out value))
                return value;
            double number;
            if (double.TryParse(str.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number != 0;
            return defValue;
        }

        public static DateTime ObjectToDateTime(object expression)
        {
            return ObjectToDateTime(expression, DateTime.MinValue);
        }

        public static DateTime ObjectToDateTime(this object expression, DateTime defValue)
        {
            if (expression is DateTime date)
                return date;
            if (expression == null || expression is DBNull)
                return defValue;
            return StrToDateTime(expression.ToString(), defValue);
        }

        public static DateTime ToDateTime(this object expression)
        {
            return ObjectToDateTime(expression, DateTime.MinValue);
        }

        public static DateTime StrToDateTime(string str)
        {
            return StrToDateTime(str, DateTime.MinValue);
        }

        public static DateTime StrToDateTime(string str, DateTime defValue)
        {
            DateTime value;
            // Null and "" skip the parse and give defValue.
            if (!string.IsNullOrEmpty(str) && DateTime.TryParse(str, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return defValue;
        }

        /// <summary>
        /// Reads an enum member by name or number; text that names none reads defValue instead.
        /// </summary>
        public static T StringToEnum<T>(string str, string defValue) where T : struct
        {
            T value;
            // ignoreCase is true. Numeric text such as "5" parses to that value even when no
            // member has it.
            if (str != null && Enum.TryParse(str.Trim(), true, out value))
                return value;
            // defValue must itself name a member or a number, or Enum.Parse throws.
            return (T)Enum.Parse(typeof(T), defValue, true);
        }

        /// <summary>
        /// Joins the items with the separator ('|' unless one is given); a null array gives "".
        /// </summary>
        public static string ArrayToString<T>(this IEnumerable<T> array, char separator = '|')
        {
            // For example, {1, 2, 3} gives "1|2|3", and an empty sequence gives "".
            return array == null ? string.Empty : string.Join(separator.ToString(), array);
        }
    }
}
