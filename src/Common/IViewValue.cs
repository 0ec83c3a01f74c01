namespace Keysight.XFramework.Common
{
	using System.ComponentModel;

    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Declaration of how to convert view model from and to a string.
    /// </summary>
    /// <devdoc>
    /// This declaration is needed to make instrument simulator happy.
    /// We cannot support use of TypeConverterAttribute on an instance of
    /// an IViewValue since it is a readonly shared instance.
    /// </devdoc>
    [TypeConverter(typeof(IViewSettingConverter))]
    public interface IViewValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the name of the view value as a string.
        /// </summary>
        /// <remarks>String values must be localized externally in a resource file.</remarks>
        string Name { get; }

        /// <summary>
        /// Gets the display label of the view value as a string.
        /// </summary>
        string Label { get; }
     
        /// <summary>
        /// Gets the current display note. This is the dynamic display label that can appear by the label. It
        /// is different from LabelNote in that it can change dynamically (okay to change value underlying this property) whereas the LabelNote
        /// cannot and should remain static because it is associated with a localized resource label, and is for units for instance.
        /// </summary>
        string LabelNote { get; }

        /// <summary>
        /// Gets the display tool tip of the view value as a string.
        /// </summary>
        /// <remarks>String values must be localized externally in a resource file.</remarks>
        string ToolTip { get; }

        /// <summary>
        /// Gets a value indicating whether or not the view value, if it supports settings, is read only.
        /// </summary>
        bool IsReadOnly { get;  }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IViewValue"/> is currently visible for presentation or not.  This
        /// could mean either that it is or is not applicable (i.e. it doesnt apply to the model), or it simply that it shouldnt
        /// be shown on the PV for whatever reason.
        /// </summary>
        bool IsVisible { get; }
        
        /// <summary>
        /// Gets the visibility and type info for view.
        /// </summary>
        VisibilityType Visibility { get; }

        /// <summary>
        /// Gets or sets the value as a string. This is supported both for the 
        /// case where Type is a 'simple' type convertable from a string (numbers
        /// mostly, but includes the .NET Color type), or an enum-based value.
        /// <para/> When Type is a simple convertable, the format of this value is
        /// whatever is returned from that type's ToString.  If the returned value
        /// is not convertable to the type, a fall-back of Value.ToString is used.
        /// <para/> When the view model Type is an enum, any valid enum member in
        /// string form is valid for the ValueAsString (i.e. "SomeValue").  If not,
        /// the fall-back for the property will be Value.ToString.
        /// </summary>
        string ValueAsString { get; set; }

        /// <summary>
        /// Gets or sets the value of the view value as a type given by the attribute Type.
        /// a fall-back for read/write values of Value.ToString/Type.Parse, respectively.
        /// <para/>
        /// For purposes of external interface, you should not use this value unless the
        /// type indicates a value/setting.  Most users should just stick with ValueAsString
        /// which indicates value and setting, and is always convertable.  Additionally,
        /// you should NOT use this value in the model, because your model Values and Settings
        /// should be the native type and default value that are used throughout the model
        /// (i.e. ts, static options, etc.) and this only gets converted at the presentation
        /// layer.  I.e. someone sets ViewValue.Value = 10.0 which results in
        /// ViewValue.ValueAsString = 10.  If you used Value directly, the implementor would
        /// would then be converted to '10.0' and a lot of code rather may choke on the incorrect
        /// type that is now stored (int for instance would have been preferred and '10'
        /// converters just fine...).
        /// </summary>
        /// <value>T.</value>
        object Value { get; set; }
        
        /// <summary>
        /// Gets the type of the value.  All views are for specific types.  Use this property to check
        /// what type the underlying view value is as it can change from framework version to framework version.
        /// For service functions that expect specific types to conform to (i.e. EnumServ, IntegerServ), use the properties of
        /// the class itself rather than this type to make your service compatible if these types happen
        /// to diverge in the presenter.
        /// </summary>
        System.Type Type { get; }

        /// <summary>
        /// Gets the converter object which can be used to convert to/from a model value to/from on
        /// the UI.  If this property is requested, it is typically either 
        /// (a) to parse the ValueAsString value from the Value field (this is the opposite of
        /// what you're usually trying to do), which is why ValueAsString is available for 
        /// free and should be used instead.
        /// (b) or is to format a new Value from a ValueAsString, which is why ValueAsString 
        /// is available / intended to be used to development to update the ViewValue in its
        /// native type as well.
        /// (c) used in internal custom controls.
        /// (d) over space/time to convert to something else (for instance, a metadata description
        /// utility needs to know what the presentation is for this object, a GUI debugger converting
        /// to text, etc.)
        /// </summary>
        ValueConverter Converter { get; }

        /// <summary>
        /// Gets a style (object pointer) to visually decorate the instrument view value.  Object is used
        /// here rather than a driver-specific style implementer to enable more encapsulation of the product from
        /// the framework and to reduce compile time dependencies and object lifetime issues.  The framework
        /// ships a set of style implementors that can be used which are listed in the Keysight.XFramework.Controls
        /// dll.  The presenters should be coded to expect an object of that type (Keysight.XFramework.Controls.IntegrationConfigurableValue)
        /// and should be coded to handle the object being null (as it is in plenty of read only or unit tests, etc.).
        /// This then allows us to add/change styles in the future without breaking driver compile time dependencies, or having
        /// drivers have to have references to the instrument framework GUI assembly.
        /// </summary>
        object Style { get; }

        /// <summary>
        /// Gets the disabled message to be used if not enabled.
        /// </summary>
        string DisabledMessage { get; }

        /// <summary>
        /// Raised when the Value and/or ValueAsString property(s) changes whose value has been
        /// verified as being converted back and forth (i.e. the model really did recognize this string
        /// entry as being a valid value)
        /// </summary>
        event PropertyChangedEventHandler Changed;

        /// <summary>
        /// Raised when a metadata property (any property other than Value/ValueAsString) changes.  Controls
        /// that support dynamic metadata changes should use this to bind applicable UI changes while
        /// still supporting the power of the IViewValue interface.
        /// </summary>
        event PropertyChangedEventHandler MetadataChanged;
	}
}
