namespace Keysight.XFramework.Common
{
	using System;

	/// <summary>
	/// Allows specifying a Label on a member using classname or propertyname.
	/// </summary>
	/// <example>
	/// The "Num Display Digits" option in the UI will be read from tod.
	/// <code>
	/// {
	/// tod.NumDigits = 6;
	/// }
	/// </code>
	/// </example>
	/// <devdoc>
	/// This attribute is in the common folder because
	/// it is consumed in the shared model layer for code analysis purposes, and
	/// because of this most of the properties that match default .NET ones (i.e. Description)
	/// but don't conform to .NET naming guidelines but this seems to be the cleanest way to do it.
	/// </devdoc>
	[AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
	public sealed class LabelAttribute : Attribute
	{
		/// <summary>
        /// Default value indicates DisplayName is not specified and fallback to the default value configured by Presentation Services
        /// </summary>
		public static LabelAttribute Default = new LabelAttribute();

		/// <summary>
		/// Initializes a new instance of the LabelAttribute class.
		/// </summary>
		public LabelAttribute()
		{
			this.DisplayName = string.Empty;
			this.Description = string.Empty;
            this.HelpLink = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the LabelAttribute class.
		/// </summary>
		/// <param name="displayName">Setting default 'UI Display' text.</param>
		public LabelAttribute(string displayName) 
		{
			// A null displayName is stored as is; GetHashCode treats it as empty.
			this.DisplayName = displayName;
			this.Description = string.Empty;
            this.HelpLink = string.Empty;
		}

		/// <summary>
		/// Gets or sets DisplayName.
		/// </summary>
		public string DisplayName 
		{  
			get; 
			set; 
		}
		
		/// <summary>
		/// Gets or sets Description.
		/// </summary>
		public string Description 
		{
			get; 
			set; 
		}

        /// <summary>
        /// Gets or sets HelpLink.  Will be displayed as a hyperlink next to the label.
        /// </summary>
        public string HelpLink
        {
            get;
            set;
        }

		/// <summary>
		/// Compares for equality.
		/// </summary>
		/// <param name="obj">Object to compare against.</param>
		/// <returns>True for equality, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// Equality compares all three strings by value, so two separately built attributes
			// with the same text are equal.
			var a = obj as LabelAttribute;
			if (a == null) { return false; }

			return Object.Equals(this.DisplayName, a.DisplayName) &&
				   Object.Equals(this.Description, a.Description) &&
                   Object.Equals(this.HelpLink, a.HelpLink);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
            // XOR of the three hashes; swapping identical strings between fields gives the same
            // hash, which only affects hashing spread.
            return (this.DisplayName ?? string.Empty).GetHashCode() ^ (this.Description ?? string.Empty).GetHashCode() ^
                   (this.HelpLink ?? string.Empty).GetHashCode();
		}
	}
}
