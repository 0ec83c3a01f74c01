namespace Keysight.XFramework.Common
{
	using System;
	using System.Linq;
	using System.Xml.Linq;

	/// <summary>
	/// Extensions for xdocument testing
	/// </summary>
	public static class XDocumentExtensions
	{
		/// <summary>
		/// Returns the value of the attribute if it exists, or the default value for the type if doesn't exist 
		/// </summary>
		/// <typeparam name="T">Type of attribute value to convert</typeparam>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="attributeName">Attribute name to find</param>
		/// <param name="converter">Value converter</param>
		/// <returns>Attribute value converter to correct type, or default type if it doesn't exist</returns>
		public static T GetAttributeValueOrDefault<T>(this XElement element, string attributeName, ValueConverter converter)
		{
			// Matches on local name only, so an attribute in any XML namespace with this name is
			// accepted, and the first one in document order wins.
			var attribute = element.Attributes().FirstOrDefault((a) => { return a.Name.LocalName == attributeName; });
			if (attribute == null)
			{
				// A missing attribute yields default(T), which for value types is
				// indistinguishable from an attribute holding zero or false.
				return default(T);
			}

			var value = attribute.Value;
			// A present but empty attribute still goes through the converter; whatever the
			// converter does with an empty or malformed string reaches the caller unchanged.
			return converter.ConvertFromString<T>(value);
		}

		/// <summary>
		/// Returns the value of the attribute if it exists, or the default value for the type if doesn't exist 
		/// </summary>
		/// <typeparam name="T">Type of attribute value to convert</typeparam>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="attributeName">Attribute name to find</param>
		/// <param name="defaultValue">Default value if not found</param>
        /// <param name="converter">Value converter</param>
		/// <returns>Attribute value converter to correct type, or default type if it doesn't exist</returns>
		public static T GetAttributeValueOrDefault<T>(this XElement element, string attributeName, T defaultValue, ValueConverter converter)
		{
			// Same local-name match as the overload above, ignoring the namespace.
			var attribute = element.Attributes().FirstOrDefault((a) => { return a.Name.LocalName == attributeName; });
			if (attribute == null)
			{
				// The caller's default is returned only when the attribute is absent, not when its
				// text fails to convert.
				return defaultValue;
			}

			var value = attribute.Value;
			return converter.ConvertFromString<T>(value);
		}

        /// <summary>
        /// Returns the string value of the attribute if it exists, or an empty string if it doesn't exist
        /// </summary>
        /// <param name="element">Element to retrieve value from</param>
        /// <param name="attributeName">Attribute name to find</param>
        /// <returns>Attribute value, or empty string if it doesn't exist</returns>
        public static string GetAttributeValueOrDefault(this XElement element, string attributeName)
        {
            // Returns the raw text without conversion; an absent attribute and an attribute set to
            // "" both give an empty string.
            var attribute = element.Attributes().FirstOrDefault((a) => { return a.Name.LocalName == attributeName; });
            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.Value;
        }

		/// <summary>
		/// Returns whether or not an element is completely empty (having no attributes, or child elements, or a value).
		/// </summary>
		/// <param name="element">The element to check for emptiness.</param>
		/// <returns>A boolean value that indicates whether or not an element is completely empty.</returns>
		public static bool IsCompletelyEmpty(this XElement element)
		{
			// IsEmpty is true only for a self-closing element, so an element written with a start
			// and end tag but no content counts as not completely empty.
			return element.IsEmpty && !element.HasAttributes && !element.HasElements;
		}

		/// <summary>
		/// Returns the first child element with the given name exists, or null if it doesn't exist.
		/// </summary>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="name">Child element name to find</param>
		/// <returns>XElement of that child element</returns>
		public static XElement GetChildElement(this XElement element, string name)
		{
			// Only direct children are searched, matched by local name regardless of namespace;
			// null means no such child.
			return element.Elements().FirstOrDefault((a) => { return a.Name.LocalName == name; });
		}

		/// <summary>
		/// Returns the string value of the first child element with the given name exists, or empty string if it doesn't exist.
		/// </summary>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="name">Child element name to find</param>
		/// <returns>Child element value from that child element</returns>
		public static string GetChildValue(this XElement element, string name)
		{
			var childElement = GetChildElement(element, name);
			if (childElement == null)
			{
				// A missing child and a child with no text both give an empty string here.
				return string.Empty;
			}

			// Value concatenates the text of all descendants, so a child with nested elements
			// returns their joined text.
			return childElement.Value;
		}

		/// <summary>
		/// Returns the value of the first child element with the given name exists, or the default value for the type if doesn't exist 
		/// </summary>
		/// <typeparam name="T">Type of child element value to convert</typeparam>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="name">Child element name to find</param>
	    /// <param name="converter">Value converter</param>
        /// <returns>Child element value converter to correct type, or default type if it doesn't exist</returns>
		public static T GetChildValueOrDefault<T>(this XElement element, string name, ValueConverter converter)
		{
			// The default(T) overload forwards here, so missing-child handling lives in one place.
			return GetChildValueOrDefault(element, name, converter, default(T));
		}

		/// <summary>
		/// Returns the value of the first child element with the given name exists, or the default value for the type if doesn't exist 
		/// </summary>
		/// <typeparam name="T">Type of child element value to convert</typeparam>
		/// <param name="element">Element to retrieve value from</param>
		/// <param name="name">Child element name to find</param>
        /// <param name="defaultValue">Default value if not found</param>
        /// <param name="converter">Value converter</param>
        /// <returns>Child element value converter to correct type, or default type if it doesn't exist</returns>
		public static T GetChildValueOrDefault<T>(this XElement element, string name, ValueConverter converter, T defaultValue)
		{
			var childElement = GetChildElement(element, name);
			if (childElement == null)
			{
				// The default is used only when the child is absent; an empty child is still
				// passed to the converter.
				return defaultValue;
			}

			var value = childElement.Value;
			return converter.ConvertFromString<T>(value);
		}
	}
}
