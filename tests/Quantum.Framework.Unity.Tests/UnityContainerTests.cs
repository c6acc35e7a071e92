/*
 * Specifies with xUnit facts how the IUnityContainer added by UnityProxyRegister should behave.
 * Each service-provider scope gets one ProxyUnityContainer that resolves from that scope's
 * registrations. Names map to keyed registrations, and an unregistered type or name gives null or
 * false rather than an exception. Child containers own a scope of their own and dispose it. Every
 * fact starts from the shared CreateScope setup.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Unity;
using Xunit;

namespace Quantum.Framework.Unity.Tests
{
    public interface IGreeter
    {
    }

    /// <summary>
    /// Records its disposal so a fact can tell which scope's instance was disposed.
    /// </summary>
    public class Hello : IGreeter, IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            this.Disposed = true;
        }
    }

    public class Hi : IGreeter
    {
    }

    public class UnityContainerTests
    {
        /// <summary>
        /// The register runs first and the greeters follow, with Hello added before Hi. That order
        /// is why an unnamed resolve expects Hi, the last registration, and ResolveAll expects
        /// Hello then Hi.
        /// </summary>
        private static IServiceScope CreateScope()
        {
            var builder = Host.CreateApplicationBuilder();
            new UnityProxyRegister().ConfigureServices(builder.Services, builder.Configuration, builder.Environment, null);
            builder.Services.AddScoped<IGreeter, Hello>();
            builder.Services.AddScoped<IGreeter, Hi>();
            builder.Services.AddKeyedScoped<IGreeter, Hello>("hello");
            builder.Services.AddKeyedScoped<IGreeter, Hi>("hi");
            // Registering Hello as itself lets facts resolve the concrete type and compare
            // instances between the container and the scope.
            builder.Services.AddScoped<Hello>();
            return builder.Build().Services.CreateScope();
        }

        [Fact]
        public void EachScopeGetsItsOwnProxyContainer()
        {
            var scope = CreateScope();
            var container = scope.ServiceProvider.GetRequiredService<IUnityContainer>();

            Assert.IsType<ProxyUnityContainer>(container);
            // Within one scope the container is the same instance, but a nested scope yields a
            // different one.
            Assert.Same(container, scope.ServiceProvider.GetRequiredService<IUnityContainer>());
            Assert.NotSame(container, scope.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<IUnityContainer>());
            // The scoped Hello from the provider and from the container are one object, which
            // shows the container resolves from this very scope.
            Assert.Same(scope.ServiceProvider.GetRequiredService<Hello>(), container.Resolve<Hello>());
        }

        [Fact]
        public void ResolvesUnnamedServices()
        {
            var container = CreateScope().ServiceProvider.GetRequiredService<IUnityContainer>();

            Assert.IsType<Hi>(container.Resolve<IGreeter>());
            Assert.IsType<Hello>(container.Resolve(typeof(Hello)));
            // A type with no registration resolves to null instead of throwing.
            Assert.Null(container.Resolve<UnityContainerTests>());
            Assert.Null(container.Resolve(typeof(UnityContainerTests)));
        }

        [Fact]
        public void ChildContainerOwnsItsScope()
        {
            var scope = CreateScope();
            var container = scope.ServiceProvider.GetRequiredService<IUnityContainer>();
            var child = container.CreateChildContainer();
            var hello = container.Resolve<Hello>();
            var childHello = child.Resolve<Hello>();

            Assert.IsType<ScopedUnityContainer>(child);
            // Each container exposes an Id, and the child's must differ from its parent's.
            Assert.NotEqual(((ProxyUnityContainer)container).Id, ((ScopedUnityContainer)child).Id);
            Assert.NotSame(hello, childHello);
            // After both containers are disposed, only the child's Hello is disposed. Disposing
            // the proxy therefore leaves the services of the scope it came from untouched.
            child.Dispose();
            container.Dispose();
            Assert.True(childHello.Disposed);
            Assert.False(hello.Disposed);
        }

        [Fact]
        public void ResolvesByName()
        {
            var container = CreateScope().ServiceProvider.GetRequiredService<IUnityContainer>();
            var child = container.CreateChildContainer();

            Assert.IsType<Hello>(container.Resolve<IGreeter>("hello"));
            Assert.IsType<Hi>(container.Resolve<IGreeter>("hi"));
            Assert.Null(container.Resolve<IGreeter>("hey"));
            // Keyed registrations are scoped too, so the child's own scope returns a separate
            // instance for the same name.
            Assert.NotSame(container.Resolve<IGreeter>("hello"), child.Resolve<IGreeter>("hello"));
        }

        [Fact]
        public void ResolveAllGivesUnnamedRegistrationsInOrder()
        {
            var container = CreateScope().ServiceProvider.GetRequiredService<IUnityContainer>();

            // Only the two unnamed IGreeter registrations appear. The keyed ones and Hello
            // registered as itself are left out.
            Assert.Collection(container.ResolveAll<IGreeter>(), g => Assert.IsType<Hello>(g), g => Assert.IsType<Hi>(g));
        }

        [Fact]
        public void IsRegisteredByTypeAndName()
        {
            var container = CreateScope().ServiceProvider.GetRequiredService<IUnityContainer>();

            Assert.True(container.IsRegistered<IGreeter>());
            Assert.True(container.IsRegistered<IGreeter>(""));
            Assert.True(container.IsRegistered<IGreeter>("hi"));
            Assert.False(container.IsRegistered<IGreeter>("hey"));
            Assert.False(container.IsRegistered<UnityContainerTests>());
            Assert.True(container.IsRegistered(typeof(IGreeter), "hello"));
            Assert.True(container.IsRegistered(typeof(Hello), ""));
            Assert.False(container.IsRegistered(typeof(IGreeter), "hey"));
            // The non-generic overload must agree with the generic one for an unregistered type.
            Assert.False(container.IsRegistered(typeof(UnityContainerTests)));
        }
    }
}
