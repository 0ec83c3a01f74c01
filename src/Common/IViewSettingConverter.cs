namespace Keysight.XFramework.Common
{
	using System.Globalization;
	using System.ComponentModel;

	/// <summary>
	/// A type converter for IViewValue which will attempt to convert back from a string.
	/// </summary>
	/// <devdoc>
	/// Unfortunately typeconverter is not friendly for inheritance since it requires
	/// a seperately derived type attribute on the interface.
	/// This could possibly conflict with other typeconverters though this is unlikely
	/// since this type is mostly internal.
	/// </devdoc>
	class IViewSettingConverter : TypeConverter
	{
		/// <summary>
		/// Overrides CanConvertFrom so any string value will return true
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="sourceType">Type of the source.</param>
		/// <returns>True if string, otherwise false</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			// return the converter result from the implementing type of the IViewValue
			if (sourceType == typeof(string))
			{
				// Only strings are reported convertible, which matches what ConvertFrom forwards.
				return true;
			}

			return false;
		}

		/// <summary>
		/// Overrides ConvertFrom so that if it is a string, a IViewValue converter is used to convert the string if possible,
		/// otherwise just sets it to null (no-op).
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">The value.</param>
		/// <returns>The IViewValue, or null.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The IViewValue interface is itself decorated with this converter, so the lookup can
			// return this type again.
			var converter = TypeDescriptor.GetConverter(typeof(IViewValue));

			// return the converter result from the implementing type of the IViewValue
			if (converter != null && !(converter is IViewSettingConverter))
			{
				// Delegates only when a different converter has been registered for IViewValue;
				// forwarding to this type would recurse forever.
				return converter.ConvertFrom(context, culture, value);
			}

			// else if it is unknown, return null, this is will basically be a no-op
			return null;
		}
	}
}
