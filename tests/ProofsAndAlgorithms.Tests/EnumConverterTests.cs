/*
 * Tests EnumConverter on a sample enum. Labels come from the Label, LabelShort and Note attributes
 * or, where there are none, from the member name split at its capitals. Parsing matches labels and
 * names without regard to case. The invariant culture uses the bare member names both ways.
 */
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class EnumConverterTests
    {
        public enum Sample
        {
            [Label("Full Label"), LabelShort("Short"), Note("A note")]
            Labelled,
            NumDisplayDigits,
            [Label(@"Two\nLines")]
            Escaped,
            /// <summary>
            /// Alias has the same value as Labelled, so parsing "alias" gives Labelled.
            /// </summary>
            Alias = Labelled
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so the converter is fetched once per test.
        /// </summary>
        private readonly EnumConverter _converter = EnumConverter.GetConverter(typeof(Sample));

        private string Format(Sample value, ValueConverterFormatFlag flag)
        {
            return _converter.ConvertToString(value, ValueConverterCulture.Current, flag);
        }

        [Fact]
        public void LabelsComeFromAttributesOrTheMemberName()
        {
            Assert.Equal("Full Label", Format(Sample.Labelled, ValueConverterFormatFlag.Normal));
            Assert.Equal("Short", Format(Sample.Labelled, ValueConverterFormatFlag.Short));
            Assert.Equal("A note", Format(Sample.Labelled, ValueConverterFormatFlag.Note));
            Assert.Equal("Num Display Digits", Format(Sample.NumDisplayDigits, ValueConverterFormatFlag.Normal));
            // A member with no Note gives an empty string, not its label.
            Assert.Equal(string.Empty, Format(Sample.NumDisplayDigits, ValueConverterFormatFlag.Note));
            // The escape sequence in the Label text becomes a real line break, and Short falls
            // back to the Label when there is no LabelShort.
            Assert.Equal("Two\nLines", Format(Sample.Escaped, ValueConverterFormatFlag.Short));
        }

        [Fact]
        public void ParsesLabelsIgnoringCase()
        {
            Assert.Equal(Sample.Labelled, _converter.ConvertFromString("FULL label", typeof(Sample), ValueConverterCulture.Current, null));
            Assert.Equal(Sample.Labelled, _converter.ConvertFromString("alias", typeof(Sample), ValueConverterCulture.Current, null));
            // Unknown text throws KeyNotFoundException rather than FormatException.
            Assert.Throws<KeyNotFoundException>(() => _converter.ConvertFromString("Nothing", typeof(Sample), ValueConverterCulture.Current, null));
        }

        [Fact]
        public void InvariantCultureUsesMemberNames()
        {
            Assert.Equal("NumDisplayDigits", _converter.ConvertToString(Sample.NumDisplayDigits, ValueConverterCulture.Invariant, null));
            Assert.Equal(Sample.Labelled, _converter.ConvertFromString("Labelled", typeof(Sample), ValueConverterCulture.Invariant, null));
        }
    }
}
