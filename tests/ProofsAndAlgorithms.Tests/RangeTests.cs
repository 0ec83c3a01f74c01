/*
 * Tests DoubleRange and IntRange under each RangeOptions value. Manual returns an out-of-range
 * value unchanged. Coerce clamps the value to the nearer bound and reports the input and the
 * result to an optional callback. Error throws ArgumentException.
 */
using System;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class RangeTests
    {
        /// <summary>
        /// Set by Report, so a test can check what the range passed to its callback.
        /// </summary>
        private object _reportedInput, _reportedValue;

        private void Report(object input, object value)
        {
            _reportedInput = input;
            _reportedValue = value;
        }

        [Fact]
        public void DoubleRangeAppliesItsOption()
        {
            Assert.Equal(12.0, new DoubleRange(0, 10, RangeOptions.Manual).ValidateValue(12.0));
            var coerce = new DoubleRange(0, 10, RangeOptions.Coerce);
            // 12 is above the maximum of 10, so it is clamped to 10; Report then holds 12 and 10.
            Assert.Equal(10.0, coerce.ValidateValue(12.0, Report));
            Assert.Equal(12.0, _reportedInput);
            Assert.Equal(10.0, _reportedValue);
            Assert.Equal(0.0, coerce.ValidateValue(-1.0));
            Assert.Throws<ArgumentException>(() => new DoubleRange(0, 10, RangeOptions.Error).ValidateValue(12.0));
        }

        [Fact]
        public void DoubleRangeRoundsAwayFromZeroToItsDecimals()
        {
            var range = new DoubleRange(0, 10, RangeOptions.Coerce, 1);

            // With one decimal, 2.25 rounds away from zero to 2.3, not to the even 2.2, and
            // Precision is 0.1. With no decimals given, Precision is double.Epsilon, and FullRange
            // leaves 2.25 as it is.
            Assert.Equal(2.3, range.ValidateValue(2.25));
            Assert.Equal(0.1, range.Precision);
            Assert.Equal(double.Epsilon, new DoubleRange(0, 10, RangeOptions.Coerce).Precision);
            Assert.Equal(2.25, DoubleRange.FullRange.ValidateValue(2.25));
        }

        [Fact]
        public void IntRangeAppliesItsOption()
        {
            Assert.Equal(12, new IntRange(0, 10, RangeOptions.Manual).ValidateValue(12));
            var coerce = new IntRange(0, 10, RangeOptions.Coerce);
            // -3 is below the minimum of 0, so it is clamped to 0 and reported.
            Assert.Equal(0, coerce.ValidateValue(-3, Report));
            Assert.Equal(-3, _reportedInput);
            Assert.Equal(0, _reportedValue);
            Assert.Equal(10, coerce.ValidateValue(12));
            Assert.Throws<ArgumentException>(() => new IntRange(0, 10, RangeOptions.Error).ValidateValue(12));
        }
    }
}
