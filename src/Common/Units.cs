namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using Keysight.XFramework.Common;

    /// <summary>
    /// A collection of <see cref="Unit"/>s.
    /// </summary>
    public class Units : IEnumerable<Unit>
    {
        /// <summary>
        /// Assigned in the static constructor; it is a public writable field, so reassigning it
        /// changes the shared instance for all users.
        /// </summary>
        public static Units NoUnits;

        /// <summary>
        /// Gets Units for dBm
        /// </summary>
        public static Units dBm { get; private set; }

        /// <summary>
        /// Gets Units for Hz
        /// </summary>
        public static Units Hz { get; private set; }

        private List<Unit> m_units = new List<Unit>();

		/// <summary>
		/// Initializes a new instance of the Units class.
		/// </summary>
		public Units()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Units class.
		/// </summary>
		/// <param name="units">Enumerable of units.</param>
		public Units(IEnumerable<Unit> units)
		{
			// The sequence is copied as given, with no ordering, fundamental-unit check or
			// CaseInsensitive flag.
			m_units.AddRange(units);
		}

        /// <summary>
        /// Intializes a new instance of the Units class
        /// </summary>
        /// <param name="unitsString">Delimited list of units</param>
        public Units(string unitsString)
            : this(unitsString.Split(',').Select(s => s.Trim()).ToArray())
        {
        }

        /// <summary>
        /// Initializes static properties
        /// </summary>
        static Units()
        {
            // The parameterless constructor is used so NoUnits has zero entries, which IsNoUnits
            // relies on.
            NoUnits = new Units();
            dBm = new Units("dBm");
            // The list must start with the fundamental unit; each other entry is that unit with
            // one SI prefix in front.
            Hz = new Units("Hz,kHz,MHz,GHz");
        }

        /// <summary>
        /// Initializes a new instance of the Units class.
        /// </summary>
        /// <param name="unitStrings">Strings of unit to parse into machine units.</param>
        /// <exception cref="ArgumentException"><paramref name="unitStrings"/> is null or empty.</exception>
        public Units(params string[] unitStrings)
        {
            // Set before the early return, so even a blank list is marked case insensitive.
            this.CaseInsensitive = true;
            if (unitStrings.Length == 0)
            {
                // A params call with no arguments ends up here; a null array throws
                // NullReferenceException on the Length check instead.
                throw new ArgumentException("Invalid units - fundamental unit must be first.");
            }

            // A single blank string gives an empty collection, which is how "" produces "no
            // units".
            if (unitStrings.Length == 1 && String.IsNullOrWhiteSpace(unitStrings[0]))
            {
                return;
            }

            var fundamental = unitStrings[0].Trim();

            List<Unit> unitList = new List<Unit>();
            unitList.Add(new Unit(fundamental));
            for (var i = 1; i < unitStrings.Length; i++)
            {
                var unitString = unitStrings[i];
                // EndsWith is culture-sensitive and case-sensitive, so "khz" is rejected when the
                // fundamental unit is "Hz".
                if (!unitString.EndsWith(fundamental))
                {
                    throw new ArgumentException(
                        string.Format("Unit {0} must contain fundamental unit {1}.", unitString, fundamental));
                }

                // The prefix is the text before the fundamental unit: "MHz" with "Hz" gives "M"
                // and a multiplier of 1e6.
                var thisIsoSuffix = unitString.Substring(0, unitString.Length - fundamental.Length);
                double multiplier;
                // Passing true makes an unknown or multi-letter prefix throw, so every stored unit
                // has a valid multiplier.
                Unit.SIPrefixToMultiplier(thisIsoSuffix, true, out multiplier);
                Unit unit = new Unit(unitString, thisIsoSuffix, multiplier);
                unitList.Add(unit);
            }

            // Sorted by multiplier, so index 0 is the smallest unit rather than necessarily the
            // fundamental; "mV,V" sorted gives mV first.
            this.m_units.AddRange(unitList.OrderBy(u => u.Multiplier));
        }

        /// <summary>
        /// Parses a sequence of unit strings, without ensuring proper units.  This will always set
        /// case insensitivity.
        /// </summary>
        /// <param name="unitStrings">Strings of unit to parse.</param>
        /// <returns>A Units object containing the units or an empty instance is null sequence specified.</returns>
        public static Units ParseWithoutSemantics(params string[] unitStrings)
        {
            Units units = new Units();

            if (unitStrings == null)
            {
                return units;
            }

            // Assigned after the null check, so a null input leaves CaseInsensitive false despite
            // the summary.
            units.CaseInsensitive = true;

            for (int i = 0; i < unitStrings.Length; i++)
            {
                string unitString = unitStrings[i];

                // Every unit gets multiplier 1 and no prefix, so no scaling is applied between
                // these units.
                Unit unit = new Unit(unitString, "", 1.0);

                units.m_units.Add(unit);
            }

            return units;
        }

        /// <summary>
        /// Indexes into the collection of Units
        /// </summary>
        /// <param name="index">Index of the unit.</param>
        /// <returns>The unit at the index.</returns>
        public Unit this[int index]
        {
            get
            {
                return m_units[index];
            }
        }

        /// <summary>
        /// Gets the number of units
        /// </summary>
        public int Count
        {
            get
            {
                return m_units.Count;
            }
        }

        /// <summary>
        /// Gets whether or not the units are case insensitive.
        /// </summary>
        public bool CaseInsensitive
        {
            get;
            private set;
        }

		/// <summary>
		/// Tries to find a unit instance that matches the match criteria.  The match criteria can be specified
		/// as a unit string (i.e. "Mhz","dBm") or an SI Prefix (i.e. "m") or simply a general SI prefix
		/// (that is, one that is not considered in the list).
		/// </summary>
		/// <param name="match">The string to match unit or SI prefix to.</param>
		/// <returns>The <see cref="Unit"/> instance that matched, or an empty Unit if no match was found.</returns>
        public Unit Match(string match)
        {
            // Matching ignores case, so with units "mHz" and "MHz" both present, input "mhz"
            // returns whichever comes first in the list.
            var unit = m_units.FirstOrDefault(u => String.Compare(u.UnitString, match, true) == 0);
            if (unit != null)
            {
                return unit;
            }

            // Matching by prefix alone, such as "k", finds "kHz" in the list. Case matters here,
            // as "m" is milli and "M" mega.
            unit = m_units.FirstOrDefault(u => String.Compare(u.SIPrefix, match, false) == 0);
            if (unit != null)
            {
                return unit;
            }

            double unitMultiplier;
            // A known prefix not in the list gets a new unit built on the fundamental unit, the
            // one without a prefix, or on no unit text in an empty collection.
            if (Unit.SIPrefixToMultiplier(match, false, out unitMultiplier))
            {
                var fundamental = m_units.FirstOrDefault(u => String.IsNullOrEmpty(u.SIPrefix)) ?? Unit.Empty;
                unit = new Unit(match + fundamental.UnitString, match, unitMultiplier);
                return unit;
            }

            // A fresh empty Unit with multiplier 1 signals no match; callers can test UnitString
            // for emptiness.
            return new Unit();
        }
		
		/// <summary>
		/// Convert this instance into a human redable string containing the list of units it contains.
		/// </summary>
		/// <returns>A comma delimeted list of units.</returns>
        public override string ToString()
        {
            if (m_units.Count == 0)
            {
                // Display text only; callers should test IsNoUnits rather than this string.
                return "(no units)";
            }
            else
            {
                return String.Join(", ", m_units.Select(u => u.UnitString).ToArray());
            }
        }

        #region IEnumerable<Unit> Members

        IEnumerator<Unit> IEnumerable<Unit>.GetEnumerator()
        {
            return m_units.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_units.GetEnumerator();
        }

        #endregion
        /// <summary>
        /// Whether or not this object represents "no units"
        /// </summary>
        public bool IsNoUnits
        {
            get
            {
                return m_units.Count == 0;
            }
        }
    }

    /// <summary>
    /// A unit string such as Hz that is consumed by a <see cref="IViewValue"/> and used as "base units".
    /// If this unit is expressed as the SetDouble, and this unit has an SI suffix such as "kHz", then the
    /// value is divided by the multiplier that plus it down to the base unit.  If the unit has a negative
    /// sign at the beginning of it, this means the value needs to be negated.
    /// </summary>
    /// <remarks>
    /// This is for defining the units notion of a machine's native repres- entation.
    /// This requires defining multiplier if a unit conversion takes place between the human interface and
    /// the machine (i.e. enter kHz, the machine reports Hz).  The semantic meaning of multiplier is that it is
    /// the scalar divisor that converts any value entered in this unit string form to the native units used
    /// on the consuming view.  (i.e. if you enter 200 kHz, and the consuming view works in Hz, 200 kHz is divided
    /// by 1000 to get 200,000 hz.)  A multiplier less than 1, i.e. 1/1000, indicates that the value should be
    /// scalar multiplied by 1000 to convert back to the unit string if the view needs to display the actual value.
    ///
    /// This enables us to present a more customer oriented display (i.e. 200kHz instead of 200,000). It also
    /// indicates to any automation that users can set 200kHz, and still retrieve it back as such (i.e. the framework
    /// converts 200,000 Hz to 200 kHz upon retrieval if multiplier is set to 1000), or to set it by 200kHz and have
    /// the framework convert that to 200,000 Hz through the multiplier.  This stepping down system means it is
    /// the responsibility of the view/instrument to ensure that the units are expressed as a non-skewed range (i.e.
    /// kHz, MHz, GHz, not MixedCaseHz, also make sure the case is consistent!)
    /// The value datatype is still in the primary form (i.e. Hz).  Double units have no effect on datatypes or
    /// ranges (i.e. you can still set the double range to be -10 to 100 Hz, for instance).
    ///
    /// Normally it is recommended to use the value that the instrument works in the backend with as the base unit
    /// (i.e. Hz), but in the case of voltage for instance, users are most familiar with major voltage rather than
    /// mV which is how it is normaly expressed on a lot of instruments.  In this case you would use Volts as the
    /// base unit, and Millivolts as an expanded unit (note that no automation breakage will occur if the base unit
    /// ever changes to millivolts in the future).  the instrument is responsible to communicate volts to projects
    /// that may consume it whose API must be in Hz dirtectly, etc.
    /// </remarks>
    public class Unit
    {
        /// <summary>
        /// A shared mutable-by-reference field; callers compare against it or reuse it, so it
        /// should not be replaced.
        /// </summary>
        public static Unit Empty = new Unit();

        /// <summary>
        /// Initializes a new instance of the Unit class.  Creates an empty Unit indicating that the setting
        /// has no units (unknown).
        /// </summary>
        public Unit() : this(string.Empty, string.Empty, 1.0)
        {
        }

        /// <summary>
        /// Unit String this double represents.
        /// </summary>
        public string UnitString { get; private set; }

        /// <summary>
        /// Gets whether or not this <see cref="Unit"/> instance is negated. This is determined by
        /// specifying an extra '-' sign at the beginning of a unit string.  In such a case, the perceived
        /// value needs to be negated in order to convert from device units to human units and vice versa.
        /// </summary>
        /// <example>
        /// 'max power' is negatively referenced in some instruments and the API includes a dash (minus) sign
        /// '-mW' indicates this, you perceive '0' to be 0 dBm and '-2' to be -2 dBm
        /// however the API reports -2 for 0 dBm max power
        /// and the API reports +2 for -2 dBm max power
        /// this means that when a user enters 3dBm, this needs to effectively negated to get sent to the instrument (-3 dBm)
        /// and reading back -6.5dBm needs to be effectively negated to be displayed (6.5 dBm)
        /// </example>
        public bool IsNegated { get; private set; }

        /// <summary>
        /// The scalar and toplevel SI prefix that was mutated differently to get from the base unit, for instance
        /// if the property base unit is Hz, and this property represents KHz, this value will be "k", if the
        /// base unit was ns and this property represents ms, the value will be "m".
        /// </summary>
        public string SIPrefix { get; private set; }

        /// <summary>
        /// Gets the <see cref="UnitString"/> value without its leading minus sign ('-'), if any.
        /// </summary>
        public string UnitStringUnnegated { get; private set; }

        /// <summary>
        /// From the provided unit (derived) scale, divide by this value to get the value in the base machine units.
        /// If this value is determined upon construction to be less than one, for instance if the derived unit was ms
        /// and the provided base unit was S, it is set to 1/x, so passing the milliseconds through the divisor would
        /// actually effectively multiply it by x.
        /// </summary>
        public double Multiplier { get; private set; }

        /// <summary>
        /// Initializes a new instance of the Unit class, taking in the unit string to display with.
        /// </summary>
        /// <param name="unitString">String to use as a unit in the UI.</param>
        public Unit(string unitString) : this(unitString, string.Empty, 1.0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Unit class, taking in the unit string to dipslay with and
        /// the amount to divide the human unti by to convert into the native unit of the instrument.
        /// </summary>
        /// <param name="unitString">String to use as a unit in the UI.</param>
        /// <param name="siSuffix">
        /// The SI suffix, i.e. 'k' for kHz or 'm' for 'ms' which indicates the relative scale of the unit as
        /// compared to the base unit of the value.
        /// </param>
        /// <param name="multiplier">
        /// A double that is used to divide the unit into the appropriate range in which the instrument works.
        /// For instance if the instrument works in Hz internally but accepts a kHz, or if it works in
        /// milliseconds, the base unit is 'Hz' and 'ms' respectively, and should be passed as the first parameter
        /// to the property, and the divisor/multiplier should be 1000 for the first example and 0.001 for the
        /// second.
        /// </param>
        public Unit(string unitString, string siSuffix, double multiplier)
        {
            this.UnitString = unitString;
            this.SIPrefix = siSuffix;
            this.Multiplier = multiplier;
            this.IsNegated = false;
            // For "-mW", UnitStringUnnegated becomes "mW" and IsNegated true.
            this.UnitStringUnnegated = unitString;

            // Only a leading '-' marks negation; SIPrefix and Multiplier are not adjusted for it.
            if (!string.IsNullOrEmpty(unitString) && unitString.StartsWith("-"))
            {
                this.IsNegated = true;
                this.UnitStringUnnegated = unitString.Substring(1);
            }
        }

        public override string ToString()
        {
            return this.UnitString;
        }

        /// <summary>
        /// Converts an SI prefix such as "k" or "m" to the power necessary to multiply the number by to
        /// get out of that scale (i.e. 'k' will return 1000).
        /// </summary>
        /// <param name="isoPrefix">The iso prefix.</param>
        /// <param name="throwException">if set to <c>true</c> [throw exception].</param>
        /// <param name="multiplier">The multiplier.</param>
        /// <returns>True if the prefix was recognized, otherwise false.</returns>
        public static bool SIPrefixToMultiplier(string isoPrefix, bool throwException, out double multiplier)
        {
            multiplier = 1.0;

            // A leading minus is dropped so a negated unit's prefix maps like the plain one; a
            // null prefix skips this and then throws at the "da" and Length checks.
            if (!string.IsNullOrEmpty(isoPrefix) && isoPrefix.StartsWith("-"))
            {
                isoPrefix = isoPrefix.Substring(1);
            }

            // "da" is the only two-letter prefix, so it is tested before the single-character
            // rule.
            if (isoPrefix == "da")
            {
                multiplier = 10.0;
                return true;
            }

            // An empty prefix is rejected too, so a unit identical to the fundamental one cannot
            // pass through this method.
            if (isoPrefix.Length != 1)
            {
                if (throwException)
                {
                    throw new ArgumentException(string.Format("SI prefix '{0}' must be length 1.", isoPrefix));
                }
                else
                {
                    return false;
                }
            }

            // Case matters: 'M' is 1e6 and 'm' is 1e-3.
            switch (isoPrefix[0])
            {
                // bigger
                case 'h':
                    multiplier = 100;
                    break;
                case 'k':
                    multiplier = 1000;
                    break;
                case 'M':
                    multiplier = 1000000;
                    break;
                case 'G':
                    multiplier = 1000000000;
                    break;
                case 'T':
                    multiplier = 1000000000000;
                    break;
                case 'P':
                    multiplier = 1000000000000000;
                    break;
                case 'E':
                    // This literal is a long that converts to double exactly, since 1e18 is
                    // representable.
                    multiplier = 1000000000000000000;
                    break;
                case 'Z':
                    // Literals beyond the long range need the .0 suffix to compile as double.
                    multiplier = 1000000000000000000000.0;
                    break;
                case 'Y':
                    multiplier = 1000000000000000000000000.0;
                    break;

                // smaller
                case 'd':
                    multiplier = 0.1;
                    break;
                case 'c':
                    multiplier = 0.01;
                    break;
                case 'm':
                    multiplier = 0.001;
                    break;
                case 'u':
                    multiplier = 0.000001;
                    break;
                // The micro sign U+00B5 and the Greek mu U+03BC look alike but are different
                // characters, so each needs its own case.
                case 'µ': // different from u
                    multiplier = 0.000001; // same as 'u'
                    break;
                case 'μ': // different from u
                    multiplier = 0.000001; // same as 'u'
                    break;
                case 'n':
                    multiplier = 0.000000001;
                    break;
                case 'p':
                    multiplier = 0.000000000001;
                    break;
                case 'f':
                    multiplier = 0.000000000000001;
                    break;
                case 'a':
                    multiplier = 0.000000000000000001;
                    break;
                case 'z':
                    multiplier = 0.000000000000000000001;
                    break;
                case 'y':
                    multiplier = 0.000000000000000000000001;
                    break;
                default:
                    if (throwException)
                    {
                        throw new ArgumentException(string.Format("Invalid SI prefix '{0}'.", isoPrefix));
                    }
                    else
                    {
                        return false;
                    }
            }

            return true;
        }
    }
}
