/*
 * Contract for resolving a service by type and name, or every service registered for a type.
 */
using System;
using System.Collections.Generic;

namespace Quantum.Framework
{
    public interface IWorkContext
    {
        object ResolveByName(Type serviceType, string name);
        TService ResolveByName<TService>(string name) where TService : class;
        IEnumerable<TService> ResolveAll<TService>() where TService : class;
    }
}
