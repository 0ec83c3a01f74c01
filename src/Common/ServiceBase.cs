namespace Keysight.XFramework.Common
{
	using System.Diagnostics.CodeAnalysis;
	using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base class for data-bag service
    /// </summary>
    /// <devdoc>
    /// Note that this class exposes an internal property 'ServiceContext' that can be used by
    /// derived services to access the ServiceContext class object.
    /// </devdoc>
    public class ServiceBase : IDisposable
    {
        /// <summary>
        /// The service context
        /// </summary>
        private ServiceContext m_serviceContext;

        /// <summary>
        /// Initializes a new instance of the ServiceBase class
        /// </summary>
        /// <param name="serviceContext">Service Context.</param>
        protected ServiceBase(ServiceContext serviceContext)
        {
            // A null context leaves the field null, and GetService then throws a
            // NullReferenceException.
            if (serviceContext != null)
            {
                m_serviceContext = serviceContext;
            }
        }

        /// <summary>
        /// Gets the Service Context
        /// </summary>
        protected ServiceContext ServiceContext
        {
            get
            {
                return m_serviceContext;
            }
        }

        /// <summary>
        /// Get a service of type T.
        /// </summary>
        /// <typeparam name="T">Type of service to retrieve.</typeparam>
        /// <returns>An instance of the service T.</returns>
        protected T GetService<T>()
        {
            // Resolution is left entirely to the ServiceContext.
            return ServiceContext.Get<T>();
        }

        /// <summary>
        /// Cleanup resources and detach from any held services.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Finalizer not relavent.")]
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Unsubscribes any event delegates from the target object
        /// </summary>
        /// <typeparam name="T">The type of the event sink being unsubscribed</typeparam>
        /// <param name="ev">Reference to event delegate field</param>
        /// <param name="subscriber">Target of event delegates</param>
        protected void Unsubscribe<T>(ref T ev, object subscriber)
        {
            if (ev == null || subscriber == null)
            {
                return;
            }

            // Boxing through object lets a generic T be cast to Delegate; a T that is not a
            // delegate type throws InvalidCastException here.
            var evDelegate = (Delegate)(object)ev;
            this.Unsubscribe(ref evDelegate, subscriber);
            // Writes back through ref so the caller's event field drops the removed handlers.
            ev = (T)(object)evDelegate;
        }

        /// <summary>
        /// Unsubscribes any event delegates from the target object
        /// </summary>
        /// <param name="ev">Reference to event delegate field</param>
        /// <param name="subscriber">Target of event delegates</param>
        protected void Unsubscribe(ref Delegate ev, object subscriber)
        {
            if (ev == null || subscriber == null)
            {
                return;
            }
            
            // Matches are collected into an array first so the chain is not changed while it is
            // being enumerated.
            var delegates = ev.GetInvocationList()
                .Where(d => this.TargetMatches(subscriber, d.Target))
                .ToArray();

            foreach (var d in delegates)
            {
                // Delegate.Remove returns a new chain, or null once the last handler is removed.
                ev = Delegate.Remove(ev, d);
            }
        }

        /// <summary>
        /// These static caches are read and written without locking, so concurrent first use of a
        /// type can throw on the duplicate Add.
        /// </summary>
        private static Dictionary<Type, FieldInfo> _displayClasses = new Dictionary<Type, FieldInfo>();
        private static HashSet<Type> _nondisplayClasses = new HashSet<Type>();

        /// <summary>
        /// Helper method for Unsubscribe.  Tests to see if the strong reference
        /// in the delegate T is the owner/subscriber.  Handle the lambda case.
        /// </summary>
        private bool TargetMatches(object subscriber, object target)
        {
            if (subscriber == null || target == null) { return false; }

            var targetType = target.GetType();
            if (_nondisplayClasses.Contains(targetType))
            {
                // An ordinary target must be the subscriber itself, compared by reference.
                return subscriber == target;
            }

            FieldInfo displayClassField;
            if (_displayClasses.TryGetValue(targetType, out displayClassField))
            {
                // A cached null means a compiler-generated closure with no captured this, so it is
                // compared directly.
                if (displayClassField == null)
                {
                    return subscriber == target;
                }

                // Reads the captured this out of the lambda's closure so handlers from lambdas are
                // removed along with their owner.
                var closureSubscriber = displayClassField.GetValue(target);
                return subscriber == closureSubscriber;
            }

            var compilerGenerated = Reflect.GetAttribute<CompilerGeneratedAttribute>(target.GetType());
            if (compilerGenerated == null)
            {
                _nondisplayClasses.Add(targetType);
            }
            else
            {
                // Relies on the C# compiler naming the captured-this field with a "__this" suffix;
                // a closure without one gets a null entry.
                displayClassField = targetType.GetFields().FirstOrDefault(f => f.Name.EndsWith("__this"));
                _displayClasses.Add(targetType, displayClassField);
            }
            
            // Recursion happens only once, because the type has just been added to one of the
            // caches.
            return TargetMatches(subscriber, target);
        }
    }
}
