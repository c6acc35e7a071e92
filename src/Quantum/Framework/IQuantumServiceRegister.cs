using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Quantum.Framework
{
    /// <summary>
    /// Called by the application host on each register to add its services.
    /// </summary>
    public interface IQuantumServiceRegister
    {
        void ConfigureServices(IServiceCollection services, IConfiguration configuration, IHostEnvironment hostEnvironment, IQuantumAppHostConfig appConfig);
    }
}
