namespace Keysight.XFramework.Common
{
    using System;

    /// <summary>
    /// Enables specification of a set of units on a property that then drives the display and conversions of the ViewValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UnitsAttribute : Attribute
    {
        /// <summary>
        /// Shared instance with an empty Units collection, giving "no units".
        /// </summary>
        public static UnitsAttribute Default = new UnitsAttribute();

        /// <summary>
        /// Units collection for property
        /// </summary>
        public Units Units { get; private set; }
        
        /// <summary>
		/// Initializes a new instance of the UnitsAttribute class.
		/// </summary>
		/// <param name="units">One or more <see cref="Unit"/> instances to define using the attribute.</param>
        public UnitsAttribute(Units units)
        {
            // The collection is stored by reference, not copied.
            this.Units = units;
        }

		/// <summary>
		/// Initializes a new instance of the UnitsAttribute class.
		/// </summary>
        public UnitsAttribute()
        {
            this.Units = new Units();
        }

        /// <summary>
        /// Initializes a new instance of the UnitsAttribute class.
        /// </summary>
        /// <param name="units">List of unit strings</param>
        public UnitsAttribute(params string[] units)
        {
            // Goes through the validating Units constructor, so a bad prefix or missing
            // fundamental unit throws when the attribute is read by reflection.
            this.Units = new Units(units);
        }
    }
}
