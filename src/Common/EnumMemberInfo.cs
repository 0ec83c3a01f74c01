namespace Keysight.XFramework.Common
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// An enum value paired with state information about that value, currently just
	/// whether that value is visible or not.
	/// </summary>
	public class EnumMemberInfo : INotifyPropertyChanged
	{
		/// <summary>
		/// True if enum value is visible.
		/// </summary>
		private bool _isVisible;

	    /// <summary>
	    /// Like _isVisible, these fields have no initial value of their own; the constructor always
	    /// sets them through the properties.
	    /// </summary>
	    private bool _isEnabled;
	    private string _disabledErrorMsg;

	    /// <summary>
		/// Initializes a new instance of the EnumMemberInfo class.
		/// </summary>
		/// <param name="value">Enum value.</param>
		/// <param name="visible">True if the enum value visible.</param>
	    /// <param name="enabled">True if the enum value enabled.</param>
	    /// <param name="disabledErrorMsg">Error message to display when not enabled and selected.</param>
        public EnumMemberInfo(object value, bool visible = true, bool enabled = true, string disabledErrorMsg = "")
		{
		    // Value has a private setter, so the enum value is fixed for the life of the instance.
		    this.Value = value;
		    // Setting through the properties raises PropertyChanged during construction, but no
		    // handler can be attached yet, so nothing is delivered.
		    this.IsVisible = visible;
		    this.IsEnabled = enabled;
		    this.DisabledErrorMsg = disabledErrorMsg;
		}
		
		/// <summary>
		/// property changed event is raised when a property changes.		
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets the enum value
		/// </summary>
		public object Value { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether gets or sets enum value.  Note: PropertyChanged is
		/// raised whenever this property changes.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}

			set
			{
				// No equality check, so assigning the same value still raises PropertyChanged.
				_isVisible = value;
				OnPropertyChanged();
			}
		}

	    /// <summary>
	    /// Gets or sets a value indicating whether gets or sets enum value.  Note: PropertyChanged is
	    /// raised whenever this property changes.
	    /// </summary>
	    public bool IsEnabled
	    {
	        get
	        {
	            return _isEnabled;
	        }

	        set
	        {
	            _isEnabled = value;
	            OnPropertyChanged();
	        }
	    }

	    /// <summary>
	    /// Gets or sets a value of the message that will be set if this label is selected but not enabled
	    /// </summary>
	    public string DisabledErrorMsg
	    {
	        get
	        {
	            return _disabledErrorMsg;
	        }

	        set
	        {
	            _disabledErrorMsg = value;
	            OnPropertyChanged();
	        }
	    }

	    /// <summary>
		/// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> event using the specified property name.
		/// </summary>
		/// <param name="propertyName">Name of property changed, filled in by CLR since this method is supposed to be called by property setters directly.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the delegate first keeps a handler removed on another thread from nulling
			// the field between the check and the call.
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				// The property name comes from CallerMemberName, so each setter reports its own
				// name.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
