namespace Keysight.XFramework.Common
{
	/// <summary>
	/// A value that represents an action. This behaves differently than other values in that it does not have value/valueasstring but
	/// instead has an action that is executed when this value is clicked. Since this implements the IViewValue interface it can be displayed
	/// on the UI by regular controls. Clicking on any IActionViewValue regardless of its datatype will execute that action.
	/// </summary>
    public interface IActionViewValue : IViewValue
    {
        /// <summary>
        /// Execute an action.
        /// </summary>
        void Invoke();
    }
}
