namespace Keysight.XFramework.Common
{
	using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using Keysight.XFramework.Common.Transactions;

    /// <summary>
    /// Interface for view data
    /// </summary>
    public interface IViewData
    {
        /// <summary>
        /// Begin editing the model
        /// </summary>
        /// <param name="description">Description of edit operation</param>
        /// <returns>A transactable object representing the edit operation</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is expected to cause a potential edit op.")]
        Transaction BeginEdit(string description = null);

        /// <summary>
        /// Begin reading the model
        /// </summary>
        /// <returns>A transactable object representing the read operation</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is expected to cause a potential read op.")]
        Transaction BeginRead();

        /// <summary>
        /// Gets the owned values.  Do not use this function to get a value
        /// from the model!  Use BeginRead/BeginEdit to get a transaction and
        /// look up values by name, sufficient linq operations that only access
        /// properties on the IViewValue instances, as this may leave values in
        /// a non-ready (fresh) state.
        /// </summary>
        IViewValueCollection Values { get; }

        /// <summary>
        /// Gets the owned settings.  Do not use this function to get a value
        /// from the model!  Use BeginRead/BeginEdit to get a transaction and
        /// look up values by name, sufficient linq operations that only access
        /// properties on the IViewValue instances, as this may leave values in
        /// a non-ready (fresh) state.
        /// </summary>
        IViewValueCollection Settings { get; }

        /// <summary>
        /// This event is raised by the framework to the view if any model data is mutated by an external source.
        /// By implementing this interface, the view assures the framework that it's interface to the model is
        /// implemented in a CLR stable fasion and that all renderable data is kept in IViewValue instances that
        /// are returned via the Values/Settings collections.
        /// </summary>
        /// <remarks>
        /// This event may be raised on the model thread.  Event handler must consume the event and marshal
        /// the event to the UI thread via InvokeRequired/Invoke/BeginInvoke if necessary.
        /// </remarks>
        event PropertyChangedEventHandler ModelChanged;
    }
}
