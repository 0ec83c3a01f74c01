/*
 * Tests ServiceBase, which looks up services in the ServiceContext it is built with and can drop
 * every handler that one subscriber put on an event. It also tests the TypeConverter registered
 * for IViewValue. That converter accepts only strings and hands them on to the converter that a
 * later-added TypeDescriptor provider supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Keysight.XFramework.Common;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Exposes ServiceBase's protected GetService and Unsubscribe so the tests can call them.
        /// </summary>
        private class SampleService : ServiceBase
        {
            public SampleService(ServiceContext serviceContext) : base(serviceContext)
            {
            }

            public event EventHandler Changed;

            /// <summary>
            /// Returns the event's delegate itself, so a test can see it become null once no
            /// handler is left.
            /// </summary>
            public EventHandler Handlers { get { return Changed; } }

            public T Service<T>() { return GetService<T>(); }

            /// <summary>
            /// Changed is invoked directly, so Raise needs at least one handler subscribed.
            /// </summary>
            public void Raise() { Changed(this, EventArgs.Empty); }

            public void RemoveHandlersOf(object subscriber) { Unsubscribe(ref Changed, subscriber); }
        }

        private class Subscriber
        {
            public int Count;

            public void OnChanged(object sender, EventArgs e) { Count++; }

            /// <summary>
            /// Adds two handlers: a method on this object and a lambda that uses its Count. The
            /// test shows that Unsubscribe removes both as this subscriber's.
            /// </summary>
            public void Subscribe(SampleService service, int step)
            {
                service.Changed += OnChanged;
                service.Changed += (sender, e) => Count += step;
            }
        }

        [Fact]
        public void ServiceResolvesFromItsContext()
        {
            var context = new ServiceContext();
            context.Add<IFormatProvider>(CultureInfo.InvariantCulture);
            var service = new SampleService(context);

            Assert.Same(CultureInfo.InvariantCulture, service.Service<IFormatProvider>());
            Assert.Null(service.Service<IComparer<int>>());
        }

        [Fact]
        public void UnsubscribeRemovesEveryHandlerOfOneSubscriber()
        {
            var service = new SampleService(new ServiceContext());
            Subscriber first = new Subscriber(), second = new Subscriber();
            first.Subscribe(service, 10);
            second.Subscribe(service, 10);

            service.RemoveHandlersOf(first);
            service.Raise();
            Assert.Equal(0, first.Count);
            // Only the second subscriber's handlers run: 1 from OnChanged plus 10 from the lambda
            // gives 11.
            Assert.Equal(11, second.Count);

            service.RemoveHandlersOf(second);
            // Removing the last subscriber's handlers leaves the event null.
            Assert.Null(service.Handlers);
        }

        /// <summary>
        /// Answers every ConvertFrom with the value behind a fixed prefix, so its output is easy to
        /// spot.
        /// </summary>
        private class EchoConverter : TypeConverter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                return "converted " + value;
            }
        }

        /// <summary>
        /// Sits in front of the provider already registered for IViewValue and replaces only the
        /// converter, so the test can see where the IViewValue converter sends strings.
        /// </summary>
        private class EchoProvider : TypeDescriptionProvider
        {
            public EchoProvider(TypeDescriptionProvider parent) : base(parent)
            {
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                // Wraps the parent's descriptor, so everything but the converter is kept.
                return new EchoDescriptor(base.GetTypeDescriptor(objectType, instance));
            }
        }

        private class EchoDescriptor : CustomTypeDescriptor
        {
            public EchoDescriptor(ICustomTypeDescriptor parent) : base(parent)
            {
            }

            public override TypeConverter GetConverter() { return new EchoConverter(); }
        }

        [Fact]
        public void ViewValueConverterHandsStringsOnToARegisteredConverter()
        {
            var converter = TypeDescriptor.GetConverter(typeof(IViewValue));
            // Strings are accepted but give null while no other converter is registered.
            Assert.Equal("IViewSettingConverter", converter.GetType().Name);
            Assert.True(converter.CanConvertFrom(typeof(string)));
            Assert.False(converter.CanConvertFrom(typeof(int)));
            Assert.Null(converter.ConvertFrom("x"));

            // After this provider is added, the converter instance fetched earlier returns
            // "converted x", so it looks up the registered converter at each call.
            var provider = new EchoProvider(TypeDescriptor.GetProvider(typeof(IViewValue)));
            TypeDescriptor.AddProvider(provider, typeof(IViewValue));
            try
            {
                Assert.Equal("converted x", converter.ConvertFrom("x"));
            }
            finally
            {
                // Removing the provider in finally keeps this global TypeDescriptor registration
                // from reaching other tests, even when the assert fails.
                TypeDescriptor.RemoveProvider(provider, typeof(IViewValue));
            }
        }
    }
}
