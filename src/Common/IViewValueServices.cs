namespace Keysight.XFramework.Common
{
	/// <summary>
	/// Represents an object that has services or data required by view services that is set via composition.
	/// </summary>
	/// <remarks>
	/// Presently there are only 2 items of significance (the data bag, and the UI service context) though in
	/// the future we could envision using the presenter notion of controls for instance which are portable, and
	/// allowing for items like style services and theming to happen better by having a container for GUI UI behaviors
	/// that are attached in a declarative manner but are respected at run time.
	/// </remarks>
    public interface IViewValueServices
    {
		/// <summary>
		/// Gets or sets the service context that the view value or settings code should use to interact with the UI system.
		/// </summary>
		IUiServiceProvider ServiceContext { get; set; }
    }
}
