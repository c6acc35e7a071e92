using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Quantum.Framework
{
    /// <summary>
    /// Resolves over the provider it is constructed with; a name is the key of a keyed registration.
    /// </summary>
    public class WorkContext : IWorkContext
    {
        private readonly IServiceProvider _serviceProvider;

        public WorkContext(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public object ResolveByName(Type serviceType, string name)
        {
            return _serviceProvider.GetKeyedService(serviceType, name);
        }

        public TService ResolveByName<TService>(string name) where TService : class
        {
            return _serviceProvider.GetKeyedService<TService>(name);
        }

        public IEnumerable<TService> ResolveAll<TService>() where TService : class
        {
            return _serviceProvider.GetServices<TService>();
        }
    }
}
