namespace Keysight.XFramework.Common
{
    using System;

    /// <summary>
    /// Describes the validation behavior for constraining a setting to a range.
    /// </summary>
    public enum RangeOptions
    {
        /// <summary>
        /// If the setting goes outside of the specified range, nothing will happen,
        /// the value is simply stored in the model, there is no restriction on exceeding
        /// the range.
        /// </summary>
        Manual,

        /// <summary>
        /// If the setting goes outside of the specified range, the setting is clipped
        /// to the min or max depending on which direction it went in.
        /// </summary>
        Coerce,

        /// <summary>
        /// If the setting goes outside of the specified range, an <see cref="ArgumentException"/>
        /// is raised indicating a programming error.
        /// </summary>
        Error
    }

    /// <summary>
    /// Describes a range with a minimum and maximum value, as well as
    /// <see cref="RangeOptions">validation behavior</see>.
    /// </summary>
    public class DoubleRange
    {
        /// <summary>
        /// Double.Epsilon is about 4.94e-324, so -Log10 gives about 323.3 and the cast truncates to
        /// 323; that value marks "no rounding". It is set before FullRange, which reads it.
        /// </summary>
        static int _MaxDecimals = (int)-Math.Log10(Double.Epsilon);
        /// <summary>
        /// Full range for double indicates that the full (Double.Min)-(Double.Max) is allowed to be entered.  This is the default.
        /// </summary>
        public static DoubleRange FullRange = new DoubleRange(Double.MinValue, Double.MaxValue, RangeOptions.Coerce);

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the DoubleRange class.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        public DoubleRange(double min, double max, RangeOptions options, int decimals)
        {
            // Options and Decimals are assigned before Min and Max because Round reads Decimals.
            this.Options = options;
            this.Decimals = decimals;
            // Range limits are rounded the same way as values, so a value rounded to the limit
            // compares equal to it.
            this.Min = Round(min);
            this.Max = Round(max);
            // For example, Decimals 3 gives a Precision of 0.001; the no-rounding marker gives
            // Double.Epsilon.
            this.Precision = Decimals != MaxDecimals ? Math.Pow(10, -Decimals) : Double.Epsilon;
        }

        /// <summary>
        /// Initializes a new instance of the DoubleRange class.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        public DoubleRange(double min, double max, RangeOptions options)
            : this(min, max, options, MaxDecimals)
        {
        }
        #endregion
        #region Properties

        /// <summary>
        ///  Gets the minimum
        /// </summary>
        public double Min
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the maximum
        /// </summary>
        public double Max
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the options
        /// </summary>
        public RangeOptions Options
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the precision
        /// </summary>
        public double Precision
        {
            get;
            private set;
        }

        /// <summary>
        /// Max value of decimals allowed
        /// </summary>
        public static int MaxDecimals
        {
            get
            {
                return _MaxDecimals;
            }
        }

        /// <summary>
        /// Gets the maximum precision that is allowed for the value.  Rounds value if exceeds.
        /// This is nice because things coming off the box are sloppy (i.e. 1e-39).
        /// </summary>
        public int Decimals
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Validates the value.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <returns>The validated value.</returns>
        public double ValidateValue(double value, Action<object,object> coercionReporter = null)
        {
            // Manual leaves the value untouched, and it is not rounded either.
            if (this.Options != RangeOptions.Manual)
            {
                // Coerce clips, while Error passes false so Clip throws on out-of-range values.
                value = Coerce(value, this.Options == RangeOptions.Coerce, coercionReporter);
            }

            return value;
        }

        private double Clip(double value, bool coerce, Action<object,object> coercionReporter)
        {
            if (value < this.Min || value > this.Max)
            {
                if (coerce)
                {
                    // NaN fails both comparisons, so it passes through unclipped.
                    var v = value < this.Min ? this.Min : this.Max;
                    // The reporter receives the rounded input and the clipped result, in that
                    // order.
                    if (coercionReporter != null) { coercionReporter(value, v); }
                    return v;
                }
                else
                {
                    throw new ArgumentException(string.Format("Value must be in range {0} to {1}", this.Min, this.Max));
                }
            }            
            
            return value;
        }

        private double Round(double value)
        {
            if (Decimals != MaxDecimals)
            {
                // AwayFromZero turns 2.5 at 0 decimals into 3, where the default banker's rounding
                // would give 2. Math.Round accepts at most 15 digits, so Decimals must be from 0
                // to 15 or equal to MaxDecimals.
                value = Math.Round(value, Decimals, MidpointRounding.AwayFromZero);
            }     

            return value;
        }   

        public double Coerce(double value, bool coerce, Action<object,object> coercionReporter = null)
        {
            // Rounding happens before clipping, so a value just above Max can round down into
            // range without being reported as coerced.
            value = Round(value);
            value = Clip(value, coerce, coercionReporter);
            return value;
        }       
    }

    /// <summary>
    /// Describes a range with a minimum and maximum value, as well as
    /// <see cref="RangeOptions">validation behavior</see>.
    /// </summary>
    public class IntRange
    {
        /// <summary>
        /// Full range for int indicates that the full (Int.Min)-(Int.Max) is allowed to be entered.  This is the default.
        /// </summary>
        public static IntRange FullRange = new IntRange(int.MinValue, int.MaxValue, RangeOptions.Coerce);

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the IntRange class.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        public IntRange(int min, int max, RangeOptions options)
        {
            // Min and Max are not checked for order; if min is greater than max, every value is
            // out of range.
            this.Min = min;
            this.Max = max;
            this.Options = options;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets the minimum
        /// </summary>
        public int Min
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the maximum
        /// </summary>
        public int Max
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the options
        /// </summary>
        public RangeOptions Options
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// Validates the value.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <returns>The validated value.</returns>
        public int ValidateValue(int value, Action<object,object> coercionReporter = null)
        {
            // Unlike DoubleRange, integers need no rounding, so the check and clip are done
            // inline.
            if (this.Options != RangeOptions.Manual && (value < this.Min || value > this.Max))
            {
                if (this.Options == RangeOptions.Coerce)
                {
                    var v = value < this.Min ? this.Min : this.Max;
                    if (coercionReporter != null) { coercionReporter(value, v); }
                    return v;
                }
                else
                {
                    throw new ArgumentException(string.Format("Value must be in range {0} to {1}", this.Min, this.Max));
                }
            }

            return value;
        }
    } 
}
