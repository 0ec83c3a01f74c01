namespace Keysight.XFramework.Common
{
	using System;

	/// <summary>
	/// Allows specifying a short label on a member or model.
	/// </summary>
	/// <example>
	/// The "Num Display Digits" short label option in the UI will be read from tod.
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
	public sealed class LabelShortAttribute : Attribute
	{
		/// <summary>
        /// Default value indicates DisplayName is not specified and fallback to the default value configured by Presentation Services
        /// </summary>
		public static LabelShortAttribute Default = new LabelShortAttribute();

		/// <summary>
		/// Initializes a new instance of the LabelShortAttribute class.
		/// </summary>
		public LabelShortAttribute()
		{
			this.DisplayName = string.Empty;
			this.Description = string.Empty;
		    this.HelpLink = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the LabelShortAttribute class.
		/// </summary>
		/// <param name="displayName">DisplayName value.</param>
		public LabelShortAttribute(string displayName) 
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
		/// <param name="obj">The object.</param>
		/// <returns>True for equality, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			// Only another LabelShortAttribute can be equal; a LabelAttribute with the same text
			// is not.
			var a = obj as LabelShortAttribute;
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
            // XOR of the three hashes; it must use the same fields that Equals compares.
            return (this.DisplayName ?? string.Empty).GetHashCode() ^ (this.Description ?? string.Empty).GetHashCode() ^
                   (this.HelpLink ?? string.Empty).GetHashCode();
		}
	}
}
