using System;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class RangeTests
    {
        [Fact]
        public void DoubleRangeAppliesItsOption()
        {
            object reportedInput = null, reportedValue = null;
            Action<object, object> reporter = (input, value) => { reportedInput = input; reportedValue = value; };

            Assert.Equal(12.0, new DoubleRange(0, 10, RangeOptions.Manual).ValidateValue(12.0));
            var coerce = new DoubleRange(0, 10, RangeOptions.Coerce);
            Assert.Equal(10.0, coerce.ValidateValue(12.0, reporter));
            Assert.Equal(12.0, reportedInput);
            Assert.Equal(10.0, reportedValue);
            Assert.Equal(0.0, coerce.ValidateValue(-1.0));
            Assert.Throws<ArgumentException>(() => new DoubleRange(0, 10, RangeOptions.Error).ValidateValue(12.0));
        }

        [Fact]
        public void DoubleRangeRoundsAwayFromZeroToItsDecimals()
        {
            var range = new DoubleRange(0, 10, RangeOptions.Coerce, 1);

            Assert.Equal(2.3, range.ValidateValue(2.25));
            Assert.Equal(0.1, range.Precision);
            Assert.Equal(double.Epsilon, new DoubleRange(0, 10, RangeOptions.Coerce).Precision);
        }

        [Fact]
        public void IntRangeAppliesItsOption()
        {
            object reportedInput = null, reportedValue = null;
            Action<object, object> reporter = (input, value) => { reportedInput = input; reportedValue = value; };

            Assert.Equal(12, new IntRange(0, 10, RangeOptions.Manual).ValidateValue(12));
            var coerce = new IntRange(0, 10, RangeOptions.Coerce);
            Assert.Equal(0, coerce.ValidateValue(-3, reporter));
            Assert.Equal(-3, reportedInput);
            Assert.Equal(0, reportedValue);
            Assert.Equal(10, coerce.ValidateValue(12));
            Assert.Throws<ArgumentException>(() => new IntRange(0, 10, RangeOptions.Error).ValidateValue(12));
        }
    }
}
