namespace Keysight.XFramework.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A view value that is backed by a set of enumerations.
    /// </summary>
    public interface IEnumViewValue : IViewValue
    {
        /// <summary>
        /// Gets the list of enum values. Each enum value is a pair consisting of the enum value as 
        /// an object along with presentation hints about that enum value. Currently the only such info
        /// is whether that value is visible or not.
        /// </summary>
        IEnumerable<EnumMemberInfo> Values { get; }
    }
}
