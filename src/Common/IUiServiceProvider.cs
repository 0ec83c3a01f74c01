namespace Keysight.XFramework.Common
{
    /// <summary>
    /// The services that view values reach.
    /// </summary>
    public interface IUiServiceProvider
    {
        /// <summary>
        /// Get a service of type T.
        /// </summary>
        /// <typeparam name="T">Type of service to retrieve.</typeparam>
        /// <returns>The service, or default(T) where there is none.</returns>
        T Get<T>();
    }
}
