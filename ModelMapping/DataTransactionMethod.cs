using System;

namespace ModelMapping
{
    /// <summary>
    /// Converts the values that queries return (entity properties, columns of a row, a unique
    /// result) into the types of the data model. A null or DBNull gives null (default for
    /// TakeUniqueResultTransfer).
    /// </summary>
    public static class DataTransactionMethod
    {
        private static bool IsNull(object value)
        {
            return value == null || value is DBNull;
        }

        public static string GetStrValue(object value)
        {
            return IsNull(value) ? null : value.ToString();
        }

        /// <summary>
        /// A character counts as the digit it shows, not as its code.
        /// </summary>
        public static int? GetIntValue(object value)
        {
            if (IsNull(value))
                return null;
            if (value is char)
                return int.Parse(value.ToString());
            return Convert.ToInt32(value);
        }

        public static long? GetLongValue(object value)
        {
            return IsNull(value) ? (long?)null : Convert.ToInt64(value);
        }

        public static double? GetDoubleValue(object value)
        {
            return IsNull(value) ? (double?)null : Convert.ToDouble(value);
        }

        public static decimal? GetDecimalValue(object value)
        {
            return IsNull(value) ? (decimal?)null : Convert.ToDecimal(value);
        }

        public static DateTime? GetDateTimeValue(object value)
        {
            return IsNull(value) ? (DateTime?)null : Convert.ToDateTime(value);
        }

        /// <summary>
        /// The first character of the value; an empty text gives null.
        /// </summary>
        public static char? GetCharValue(object value)
        {
            string text = GetStrValue(value);
            return string.IsNullOrEmpty(text) ? (char?)null : text[0];
        }

        /// <summary>
        /// The enum member whose value is the number, or the character's code for enums whose
        /// members stand for one-character codes: a one-character text is that character, as a
        /// code written through ((char)e).ToString() reads back.
        /// </summary>
        public static T? GetEnumValue<T>(object value) where T : struct
        {
            if (IsNull(value))
                return null;
            string text = value as string;
            if (text != null)
                value = text.Length == 1 ? (object)text[0] : int.Parse(text);
            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(value));
        }

        /// <summary>
        /// Converts a query's unique result to T; null gives default(T).
        /// </summary>
        public static T TakeUniqueResultTransfer<T>(object value)
        {
            if (IsNull(value))
                return default(T);
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type);
        }
    }
}
