using System;
using System.Globalization;

namespace IXVANOR.External.Data.Utilities
{
    /// <summary>
    /// The value type of a parameter's FieldTypeId: 2 a decimal number, 3 a whole number,
    /// 4 a yes/no flag, any other id text.
    /// </summary>
    public static class FieldTypeResolver
    {
        public static FieldType Convert(int fieldTypeId)
        {
            switch (fieldTypeId)
            {
                case 2: return new FieldType(typeof(double));
                case 3: return new FieldType(typeof(int));
                case 4: return new FieldType(typeof(bool));
                default: return new FieldType(typeof(string));
            }
        }
    }

    public class FieldType
    {
        public FieldType(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }
}

namespace IXVANOR.External.Data.Utilities.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The data mark a missing number with this value.
        /// </summary>
        private const string NullValue = "-2147483648";

        /// <summary>
        /// Converts text written in the invariant (en-US) format to the type; null stays null.
        /// False when the text is not of that type.
        /// </summary>
        public static bool TryConvertValue(this string text, Type type, out object value)
        {
            value = null;
            if (text == null)
                return true;
            try
            {
                value = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// The text, or an empty one where it is the data's mark of a missing number.
        /// </summary>
        public static string EliminateNullValue(this string text)
        {
            return text == NullValue ? string.Empty : text;
        }
    }
}
