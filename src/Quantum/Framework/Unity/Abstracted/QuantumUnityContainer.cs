/*
 * Implements the IUnityContainer interface on top of a Microsoft dependency injection
 * IServiceProvider. Unnamed lookups go straight to the provider. Named lookups and ResolveAll go
 * through an IWorkContext fetched from the same provider, so they throw if IWorkContext is not
 * registered there. Child containers wrap a new service scope of that provider.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Quantum.Framework;
using Unity;

namespace Quantum.Framework.Unity.Abstracted
{
    public abstract class QuantumUnityContainer : IUnityContainer
    {
        public string Id { get; }
        
        protected IServiceProvider ServiceProvider { get; private set; } 

        public QuantumUnityContainer(IServiceProvider serviceProvider)
        {
            // A new GUID per instance, so every container, including each child, has a distinct
            // Id.
            this.Id = Guid.NewGuid().ToString();
            this.ServiceProvider = serviceProvider;
        }

        public virtual bool IsRegistered(Type serviceType, string name = null)
        {
            // A null or empty name counts as unnamed, so the check uses the provider directly.
            if (string.IsNullOrEmpty(name))
                return this.ServiceProvider.GetService(serviceType) != null;
            else
                return this.ServiceProvider.GetRequiredService<IWorkContext>().ResolveByName(serviceType, name) != null;
        }

        public virtual bool IsRegistered<TService>(string name = null) where TService : class
        {
            if (string.IsNullOrEmpty(name))
                return this.ServiceProvider.GetService<TService>() != null;
            else
                return this.ServiceProvider.GetRequiredService<IWorkContext>().ResolveByName<TService>(name) != null;
        }

        public TService Resolve<TService>() where TService : class
        {
            // GetService yields null instead of throwing when the type is not registered.
            return this.ServiceProvider.GetService<TService>();
        }

        public TService Resolve<TService>(string name) where TService : class
        {
            return this.ServiceProvider.GetRequiredService<IWorkContext>().ResolveByName<TService>(name);
        }

        public IEnumerable<TService> ResolveAll<TService>() where TService : class
        {
            return this.ServiceProvider.GetRequiredService<IWorkContext>().ResolveAll<TService>();
        }

        public object Resolve(Type serviceType)
        {
            return this.ServiceProvider.GetService(serviceType);
        }

        public virtual IUnityContainer CreateChildContainer()
        {
            // The child owns the new scope and disposes it when the child is disposed.
            return new ScopedUnityContainer(this.ServiceProvider.CreateScope());
        }

        /// <summary>
        /// Does nothing here, because this base class does not own the provider it was given.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
