/*
 * A concrete container that adds nothing to the base and resolves from whichever provider it is
 * constructed with.
 */
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework;
using Quantum.Framework.Unity.Abstracted;
using Unity;

namespace Quantum.Framework.Unity
{
    public class ProxyUnityContainer : QuantumUnityContainer
    {
        
        public ProxyUnityContainer(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }
    }
}
