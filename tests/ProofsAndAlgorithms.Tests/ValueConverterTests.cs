/*
 * Tests the shared value converters by turning numbers into text and back. It covers the default
 * converter, three hex converters, the unit-aware frequency and numeric converters, and the static
 * NumericParser helpers. Each test builds its own converter, so tests share no state.
 * Culture-sensitive checks run inside a CommaCulture using block, which ends when the block
 * closes.
 */
using System;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ValueConverterTests
    {
        /// <summary>
        /// Shorthand for the culture most calls pass, so only the checks that mean to test the
        /// current culture name it.
        /// </summary>
        private const ValueConverterCulture Invariant = ValueConverterCulture.Invariant;

        [Fact]
        public void DefaultConverterUsesTheInvariantCulture()
        {
            // The asserts inside this scope still expect period-decimal text, so asking for
            // Current must not change how DefaultConverter formats or parses.
            using (new CommaCulture())
            {
                var converter = new DefaultConverter();

                Assert.Equal("1.5", converter.ConvertToString(1.5, ValueConverterCulture.Current, null));
                Assert.Equal(1.5, converter.ConvertFromString("1.5", typeof(double), ValueConverterCulture.Current, null));
                // Null passes through both directions instead of throwing or becoming zero.
                Assert.Null(converter.ConvertToString(null, Invariant, null));
                Assert.Null(converter.ConvertFromString(null, typeof(double), Invariant, null));
            }
        }

        [Fact]
        public void HexConvertersConvertBothWaysAndClamp()
        {
            var hex = new DoubleToHexConverter();
            Assert.Equal("FF", hex.ConvertToString(255.0));
            Assert.Equal(255.0, hex.ConvertFromString("FF", typeof(double)));
            // The input is larger than int.MaxValue, so the expected result clamps to int.MaxValue
            // rather than wrapping or throwing.
            Assert.Equal((double)int.MaxValue, hex.ConvertFromString("1FFFFFFFF", typeof(double)));
            Assert.Throws<ValueConverterInvalidForamtException>(() => hex.ConvertFromString("xyz", typeof(double)));

            // NumOfHexPerValue pads the output to that many digits: 255 is FF, padded to 00FF.
            var formatted = new DoubleToFormattedHexConverter { NumOfHexPerValue = 4 };
            Assert.Equal("00FF", formatted.ConvertToString(255.0));
            Assert.Equal((double)int.MaxValue, formatted.ConvertFromString("1FFFFFFFF", typeof(double)));
            Assert.Throws<ValueConverterInvalidForamtException>(() => formatted.ConvertFromString("xyz", typeof(double)));

            var intHex = new IntToHexConverter();
            Assert.Equal("FF", intHex.ConvertToString(255));
            // Lowercase hex digits are accepted on parse.
            Assert.Equal(255, intHex.ConvertFromString("ff", typeof(int)));
            Assert.Throws<ValueConverterInvalidForamtException>(() => intHex.ConvertFromString("xyz", typeof(int)));
        }

        [Fact]
        public void FrequencyConverterFormatsAndParsesWithUnits()
        {
            var converter = new FrequencyConverter();

            // Formatting picks a unit prefix: 2500000 Hz is shown as 2.5 MHz, while 500 stays in
            // plain Hz.
            Assert.Equal("2.5 MHz", converter.ConvertToString(2500000.0, Invariant, null));
            Assert.Equal("500 Hz", converter.ConvertToString(500.0, Invariant, null));
            Assert.Equal(2.5e6, converter.ConvertFromString("2.5 MHz", typeof(double), Invariant, null));
            // A prefix alone, with no unit letters, is accepted, so 10k parses to 10000.
            Assert.Equal(10000.0, converter.ConvertFromString("10k", typeof(double), Invariant, null));
            // Asking for int returns an int, not a double.
            Assert.Equal(5000, converter.ConvertFromString("5 kHz", typeof(int), Invariant, null));
            // The second argument fixes the decimal places, so 1500 Hz becomes 1.500 kHz with
            // three decimals.
            Assert.Equal("1.500 kHz", new NumericConverter(Units.Hz, 3).ConvertToString(1500.0, Invariant, null));
            using (new CommaCulture())
            {
                Assert.Equal(2.5e6, converter.ConvertFromString("2.5 MHz", typeof(double), ValueConverterCulture.Current, null));
            }
        }

        [Fact]
        public void NumericConverterRejectsBadTextAndTypes()
        {
            var converter = new FrequencyConverter();

            // Unknown unit text, and unit text with no number, both throw FormatException.
            Assert.Throws<FormatException>(() => converter.ConvertFromString("5 parsecs", typeof(double), Invariant, null));
            Assert.Throws<FormatException>(() => converter.ConvertFromString("MHz", typeof(double), Invariant, null));
            // ArgumentException covers both a non-numeric target type and a non-numeric value to
            // format.
            Assert.Throws<ArgumentException>(() => converter.ConvertFromString("5", typeof(string), Invariant, null));
            Assert.Throws<ArgumentException>(() => converter.ConvertToString("5", Invariant, null));
        }

        [Fact]
        public void BareNumberIsInTheFundamentalUnit()
        {
            var units = new Units("s", "ms", "us");

            // With no suffix the number stays in s, the fundamental unit here, while the ms suffix
            // scales 5 down to 0.005.
            Assert.Equal(5.0, NumericParser.Parse("5", units, Invariant));
            Assert.Equal(0.005, NumericParser.Parse("5 ms", units, Invariant));
        }

        [Fact]
        public void NumericParserSplitsNumberAndUnits()
        {
            string units, numericPart;
            double value;

            // RemoveUnits keeps only the number text; the overloads below return the unit text
            // through out parameters.
            Assert.Equal("2.5", NumericParser.RemoveUnits("2.5 MHz", Invariant));
            NumericParser.ParseUnits("2.5 MHz", Invariant, out units);
            Assert.Equal("MHz", units);
            // This overload parses exponent notation into a double.
            NumericParser.Parse("1e3 Hz", Invariant, out value, out units);
            Assert.Equal(1000.0, value);
            Assert.Equal("Hz", units);
            // No space is needed between number and unit, and the minus sign stays with the
            // numeric string.
            NumericParser.Parse("-4.5dBm", Invariant, out numericPart, out units);
            Assert.Equal("-4.5", numericPart);
            Assert.Equal("dBm", units);
        }
    }
}
