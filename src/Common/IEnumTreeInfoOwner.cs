namespace Keysight.XFramework.Common
{
	/// <summary>
	/// Interface for an object that uses TreeInfoAttribute as an enumeration requestor
	/// </summary>
	public interface IEnumTreeInfoOwner
    {
		/// <summary>
        /// Gets the attribute instance attached to an object.
		/// </summary>
        object TreeInfo { get; }
    }
}
