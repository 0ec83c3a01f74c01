namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Describes how a view value is presented.
    /// </summary>
    public enum VisibilityType
    {
        /// <summary>
        /// Shown and editable.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Shown as read only.
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// Not shown.
        /// </summary>
        Invisible = 2,

        /// <summary>
        /// Shown with three dashes instead of a value.
        /// </summary>
        NoValue3Dashes = 3,

        /// <summary>
        /// Shown but cannot be edited.
        /// </summary>
        NotEditable = 4
    }
}
