namespace Keysight.XFramework.Common
{
	using System.Diagnostics.CodeAnalysis;
	using System;

	/// <summary>
	/// Represents a view value that is interested in being notified of any view value lifecycle events
	/// </summary>
	/// <devdoc>
	/// sealed for framework internal use only
	/// </devdoc>
    public interface IViewValueLifecycleNotifications : IViewValueServices
    {
        /// <summary>
        /// Called when a value needs to be refreshed on the UI.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Called when a value is attached to a view, and will pickup the view and related services from the model.
        /// </summary>
        void Attach();

        /// <summary>
        /// Called when a value is detached from a view, and will free references to the view and related services
        /// so that the object is clean and ready to be collected by GC and also ready to be reattached.
        /// </summary>
        void Detach();

        /// <summary>
        /// Refreshes any readonly metadata that is read dynamically from the model.  This is used by
        /// enum settings for instance to update dynamic tree lists as well as enabled states.
        /// </summary>
        void RefreshMetadata();
    }
}
