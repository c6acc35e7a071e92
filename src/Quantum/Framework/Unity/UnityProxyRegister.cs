/*
 * Registers the proxy container and IWorkContext as scoped services. Each scope therefore gets its
 * own ProxyUnityContainer, built on that scope's provider, along with the IWorkContext its named
 * lookups need.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework;
using Unity;

namespace Quantum.Framework.Unity
{
    public class UnityProxyRegister : IQuantumServiceRegister
    {
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration, IHostEnvironment hostEnvironment, IQuantumAppHostConfig appConfig)
        {
            services.AddScoped<IUnityContainer, ProxyUnityContainer>();
            services.AddScoped<IWorkContext, WorkContext>();
        }
    }
}
