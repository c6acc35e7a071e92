using System;
using System.Collections.Generic;

namespace Unity
{
    /// <summary>
    /// A small container contract covering typed, untyped, named and bulk resolution, registration
    /// checks with an optional name, and child containers.
    /// </summary>
    public interface IUnityContainer : IDisposable
    {
        TService Resolve<TService>() where TService : class;
        IEnumerable<TService> ResolveAll<TService>() where TService : class;
        TService Resolve<TService>(string name) where TService : class;
        object Resolve(Type serviceType);

        bool IsRegistered(Type serviceType, string name = null);
        bool IsRegistered<TService>(string name = null) where TService : class;

        IUnityContainer CreateChildContainer();
    }
}
