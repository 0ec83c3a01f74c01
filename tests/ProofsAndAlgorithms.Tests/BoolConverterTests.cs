/*
 * Checks the two bool converters against their labels. BoolConverter takes its labels from strings
 * or from functions that it reads again on each call, and it parses without regard to case.
 * BooleanConverter takes its labels from a BoolAttribute passed as the parameter, parses them with
 * case, and falls back to plain "False"/"True" text when no attribute is given. Each test builds
 * its own converter, so the tests share no state.
 */
using System;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class BoolConverterTests
    {
        /// <summary>
        /// Shorthand so every call passes the current culture; none of these labels depends on the
        /// culture's formats.
        /// </summary>
        private const ValueConverterCulture Current = ValueConverterCulture.Current;

        [Fact]
        public void BoolConverterUsesItsDefaultLabelsBothWays()
        {
            var converter = new BoolConverter();

            Assert.Equal("On", converter.ConvertToString(true, Current, null));
            Assert.Equal("Off", converter.ConvertToString(false, Current, null));
            // Parsing ignores case, so "on" and "OFF" map to the default labels "On" and "Off".
            Assert.Equal(true, converter.ConvertFromString("on", typeof(bool), Current, null));
            Assert.Equal(false, converter.ConvertFromString("OFF", typeof(bool), Current, null));
            // Text that matches neither label throws FormatException rather than giving false.
            Assert.Throws<FormatException>(() => converter.ConvertFromString("maybe", typeof(bool), Current, null));
        }

        [Fact]
        public void BoolConverterReadsLabelFunctionsAgain()
        {
            var falseLabel = "No";
            // The labels are passed as functions, false label first. The change to falseLabel
            // after construction must show up, so the converter calls the function at each
            // conversion.
            var converter = new BoolConverter(() => falseLabel, () => "Yes");
            falseLabel = "Nope";

            Assert.Equal("Nope", converter.ConvertToString(false, Current, null));
            Assert.Equal(false, converter.ConvertFromString("nope", typeof(bool), Current, null));
        }

        [Fact]
        public void BoolConverterGivesTheNoteForTheNoteFlag()
        {
            // Four strings: the false and true labels, then the false and true notes.
            var converter = new BoolConverter("Low", "High", "below", "above");

            // The Note flag picks the note ("above" for true), while Short still gives the label.
            Assert.Equal("above", converter.ConvertToString(true, Current, ValueConverterFormatFlag.Note));
            Assert.Equal("High", converter.ConvertToString(true, Current, ValueConverterFormatFlag.Short));
        }

        [Fact]
        public void BoolConverterKeepsTheDefaultForANullLabel()
        {
            // A null label keeps that side's default, so only the true label changes.
            var converter = new BoolConverter(null, "Yes");

            Assert.Equal("Off", converter.ConvertToString(false, Current, null));
            Assert.Equal("Yes", converter.ConvertToString(true, Current, null));
        }

        [Fact]
        public void BooleanConverterUsesTheBoolAttributeLabels()
        {
            var converter = new BooleanConverter();
            var attribute = new BoolAttribute { FalseLabel = "Low", TrueLabel = "High" };

            // With an attribute, parsing is case-sensitive: "High" and "Low" match, but "high"
            // throws.
            Assert.Equal("High", converter.ConvertToString(true, Current, attribute));
            Assert.Equal(true, converter.ConvertFromString("High", typeof(bool), Current, attribute));
            Assert.Equal(false, converter.ConvertFromString("Low", typeof(bool), Current, attribute));
            Assert.Throws<FormatException>(() => converter.ConvertFromString("high", typeof(bool), Current, attribute));
            // Without an attribute, the plain "False"/"True" text is used, and "true" in lower
            // case still parses.
            Assert.Equal("False", converter.ConvertToString(false, Current, null));
            Assert.Equal(true, converter.ConvertFromString("true", typeof(bool), Current, null));
        }

        [Fact]
        public void BooleanConverterRejectsNullAndNonBoolValues()
        {
            var converter = new BooleanConverter();

            // Null text, a null value, a string value and a target type other than bool are each
            // rejected; the last throws InvalidOperationException rather than ArgumentException.
            Assert.Throws<ArgumentException>(() => converter.ConvertFromString(null, typeof(bool), Current, new BoolAttribute()));
            Assert.Throws<ArgumentException>(() => converter.ConvertToString(null, Current, null));
            Assert.Throws<ArgumentException>(() => converter.ConvertToString("true", Current, new BoolAttribute()));
            Assert.Throws<InvalidOperationException>(() => converter.ConvertFromString("true", typeof(int), Current, null));
        }
    }
}
