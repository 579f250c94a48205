/*
 * Checks the shared conversions: TryConvertValue parses invariant text into the type
 * FieldTypeResolver gives for a field type id, and EliminateNullValue blanks the mark of a missing
 * number.
 */
using IXVANOR.External.Data.Utilities;
using IXVANOR.External.Data.Utilities.Extensions;
using Xunit;

namespace ToolManager.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void ValuesConvertFromTheirInvariantTextToTheColumnType()
        {
            // Field type 2 holds 12.5, and 3 holds 4. Text that does not parse fails, while null
            // succeeds with a null result.
            Assert.True("12.5".TryConvertValue(FieldTypeResolver.Convert(2).Type, out var number));
            Assert.Equal(12.5, number);
            Assert.True("4".TryConvertValue(FieldTypeResolver.Convert(3).Type, out var count));
            Assert.Equal(4, count);
            Assert.False("T12".TryConvertValue(typeof(int), out _));
            Assert.True(((string)null).TryConvertValue(typeof(double), out var missing));
            Assert.Null(missing);
            Assert.Equal(typeof(string), FieldTypeResolver.Convert(0).Type);
        }

        [Fact]
        public void TheMarkOfAMissingNumberBecomesEmptyText()
        {
            // Only the exact int.MinValue text is blanked, and the value one above it stays.
            Assert.Equal("", "-2147483648".EliminateNullValue());
            Assert.Equal("-2147483647", "-2147483647".EliminateNullValue());
        }
    }
}
