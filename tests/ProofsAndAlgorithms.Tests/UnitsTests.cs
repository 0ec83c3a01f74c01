/*
 * Tests Units, a list made of a fundamental unit and its prefixed forms, kept with the smallest
 * multiplier first. It covers the errors on bad lists, Match lookups by unit text or by prefix,
 * the parse without semantics that keeps every unit at multiplier one, and Unit's leading minus.
 */
using System;
using System.Linq;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class UnitsTests
    {
        [Fact]
        public void UnitsHoldPrefixedUnitsSmallestFirst()
        {
            var units = new Units("Hz,kHz,MHz,GHz");

            Assert.Equal(new[] { "Hz", "kHz", "MHz", "GHz" }, units.Select(u => u.UnitString));
            Assert.Equal(new[] { 1.0, 1e3, 1e6, 1e9 }, units.Select(u => u.Multiplier));
            // Order follows the multiplier, not the input: "V,mV" gives mV first.
            Assert.Equal(new[] { "mV", "V" }, new Units("V,mV").Select(u => u.UnitString));
            Assert.Equal(new[] { "Hz", "kHz" }, new UnitsAttribute("Hz", "kHz").Units.Select(u => u.UnitString));
        }

        [Fact]
        public void UnitsRejectAUnitWithoutTheFundamentalOrWithAnUnknownPrefix()
        {
            // "kV" lacks the fundamental Hz and "xHz" uses an unknown prefix, so both throw.
            Assert.Throws<ArgumentException>(() => new Units("Hz,kV"));
            Assert.Throws<ArgumentException>(() => new Units("Hz,xHz"));
        }

        [Fact]
        public void MatchFindsByUnitByPrefixAndByKnownPrefix()
        {
            var units = new Units("Hz,kHz,MHz");

            // Match compares full unit text without regard to case ("mhz" gives MHz) and also
            // accepts a bare prefix of a listed unit. For a known prefix that is not listed, it
            // builds a new unit: "n" gives nHz at 1e-9, and a lone "m" is milli at 1e-3. Unknown
            // text gives an empty unit.
            Assert.Equal("MHz", units.Match("mhz").UnitString);
            Assert.Equal("kHz", units.Match("k").UnitString);
            var nano = units.Match("n");
            Assert.Equal("nHz", nano.UnitString);
            Assert.Equal(1e-9, nano.Multiplier);
            Assert.Equal(1e-3, units.Match("m").Multiplier);
            Assert.Equal(1e3, Units.NoUnits.Match("k").Multiplier);
            Assert.Equal(string.Empty, units.Match("parsec").UnitString);
        }

        [Fact]
        public void ParseWithoutSemanticsKeepsEveryUnitAtMultiplierOne()
        {
            var units = Units.ParseWithoutSemantics("dB", "dBm");

            Assert.Equal(new[] { "dB", "dBm" }, units.Select(u => u.UnitString));
            Assert.All(units, u => Assert.Equal(1.0, u.Multiplier));
            Assert.True(units.CaseInsensitive);
            // A null list gives the NoUnits value.
            Assert.True(Units.ParseWithoutSemantics(null).IsNoUnits);
        }

        [Fact]
        public void LeadingMinusMarksANegatedUnit()
        {
            // The minus is kept apart from the unit text: IsNegated is set, and
            // UnitStringUnnegated drops the minus.
            var unit = new Unit("-mW");

            Assert.True(unit.IsNegated);
            Assert.Equal("mW", unit.UnitStringUnnegated);
            Assert.False(new Unit("mW").IsNegated);
        }
    }
}
