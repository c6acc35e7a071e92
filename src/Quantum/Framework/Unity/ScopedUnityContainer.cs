/*
 * A child container that resolves from its scope's provider and owns that scope.
 */
using Microsoft.Extensions.DependencyInjection;
using Quantum.Framework.Unity.Abstracted;

namespace Quantum.Framework.Unity
{
    public class ScopedUnityContainer : QuantumUnityContainer
    {
        private readonly IServiceScope _serviceScope;
        
        public ScopedUnityContainer(IServiceScope serviceScope) : base(serviceScope.ServiceProvider)
        {
            _serviceScope = serviceScope;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Disposing the scope also disposes the disposable services resolved through it.
            _serviceScope.Dispose();
        }
    }
}
