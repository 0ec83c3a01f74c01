namespace Keysight.XFramework.Presentation
{
    using Keysight.XFramework.Common;

    /// <summary>
    /// Gets a service context which is how views access the ui system, including model, transactions, etc.
    /// And events and attachment/detachment.
    /// </summary>
	public interface IViewServices
    {
        /// <summary>
        /// Gets the service context
        /// </summary>
        ServiceContext ServiceContext { get; }
    }
}
