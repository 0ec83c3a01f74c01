namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The bag of services that a service or a view reaches.
    /// </summary>
    public class ServiceContext : IUiServiceProvider
    {
        /// <summary>
        /// The services by the type they were added under
        /// </summary>
        private readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        /// <summary>
        /// Puts a service in under type T.
        /// </summary>
        /// <typeparam name="T">Type to add the service under.</typeparam>
        /// <param name="service">The service.</param>
        public void Add<T>(T service)
        {
            m_services[typeof(T)] = service;
        }

        /// <summary>
        /// Get a service of type T.
        /// </summary>
        /// <typeparam name="T">Type of service to retrieve.</typeparam>
        /// <returns>The service put in under T, or default(T) where there is none.</returns>
        public T Get<T>()
        {
            object service;
            return m_services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
