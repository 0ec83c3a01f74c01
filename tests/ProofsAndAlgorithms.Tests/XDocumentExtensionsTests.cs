/*
 * Tests the XElement extension helpers that read attribute and child values against one shared
 * fixture element. Values come back either as raw text or through a value converter. The fixture
 * holds an int attribute, a frequency attribute with a unit, and an int child. Missing names are
 * probed to pin down each fallback.
 */
using System.Xml.Linq;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class XDocumentExtensionsTests
    {
        private readonly XElement _element = XElement.Parse("<a x='5' f='2.5 MHz'><b>7</b></a>");

        [Fact]
        public void ReadsAttributesAndChildrenThroughAConverter()
        {
            var converter = DefaultConverter.Default;

            Assert.Equal(5, _element.GetAttributeValueOrDefault<int>("x", converter));
            // A missing attribute with no fallback gives default(int), which is 0.
            Assert.Equal(0, _element.GetAttributeValueOrDefault<int>("y", converter));
            // For attributes the fallback comes before the converter; for children, below, it
            // comes after.
            Assert.Equal(9, _element.GetAttributeValueOrDefault("y", 9, converter));
            Assert.Equal(7, _element.GetChildValueOrDefault<int>("b", converter));
            Assert.Equal(0, _element.GetChildValueOrDefault<int>("z", converter));
            Assert.Equal(3, _element.GetChildValueOrDefault("z", converter, 3));
        }

        [Fact]
        public void ReadsStoredNumbersWithTheInvariantCulture()
        {
            using (new CommaCulture())
            {
                // Stored frequency text must parse the same inside the CommaCulture scope.
                Assert.Equal(2.5e6, _element.GetAttributeValueOrDefault<double>("f", new FrequencyConverter()));
            }
        }

        [Fact]
        public void ReadsRawTextAndEmptyString()
        {
            Assert.Equal("5", _element.GetAttributeValueOrDefault("x"));
            // Without a converter, a missing attribute or child reads as an empty string, while
            // GetChildElement returns null.
            Assert.Equal(string.Empty, _element.GetAttributeValueOrDefault("y"));
            Assert.Equal("7", _element.GetChildValue("b"));
            Assert.Equal(string.Empty, _element.GetChildValue("z"));
            Assert.Null(_element.GetChildElement("z"));
        }

        [Fact]
        public void IsCompletelyEmptyNeedsNoAttributes()
        {
            Assert.True(XElement.Parse("<a/>").IsCompletelyEmpty());
            // A single attribute is enough to make an element not completely empty.
            Assert.False(XElement.Parse("<a x=\"1\"/>").IsCompletelyEmpty());
        }
    }
}
