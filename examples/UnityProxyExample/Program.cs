/*
 * Runs the Unity proxy register, then adds two unnamed IShape implementations and one keyed under
 * "square". It builds the host and resolves an IUnityContainer from a service-provider scope. Each
 * result of that container's resolve, lookup and child-container calls is printed.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quantum.Framework.Unity;
using Unity;

// Does the application host's part: calls the register, adds its own services, then resolves.
var builder = Host.CreateApplicationBuilder(args);
new UnityProxyRegister().ConfigureServices(builder.Services, builder.Configuration, builder.Environment, null);
builder.Services.AddScoped<IShape, Circle>();
builder.Services.AddScoped<IShape, Square>();
// The key "square" is what a named Resolve or IsRegistered with that name looks up, while the two
// registrations above stay unnamed.
builder.Services.AddKeyedScoped<IShape, Square>("square");

using var scope = builder.Build().Services.CreateScope();
var container = scope.ServiceProvider.GetRequiredService<IUnityContainer>();
Console.WriteLine($"Resolve<IShape>(): {container.Resolve<IShape>()}");
Console.WriteLine($"Resolve<IShape>(\"square\"): {container.Resolve<IShape>("square")}");
// No registration carries the key "oval", so the resolve can give null, and the null-conditional
// with its fallback prints the word null instead of nothing.
Console.WriteLine($"Resolve<IShape>(\"oval\"): {container.Resolve<IShape>("oval")?.ToString() ?? "null"}");
Console.WriteLine($"ResolveAll<IShape>(): {string.Join(", ", container.ResolveAll<IShape>())}");
Console.WriteLine($"IsRegistered<IShape>(\"square\"): {container.IsRegistered<IShape>("square")}");
// The child is disposed when this block ends, before the final message, while the outer scope
// lives until the program exits.
using (var child = container.CreateChildContainer())
{
    Console.WriteLine($"CreateChildContainer(): {child.GetType().Name} resolving {child.Resolve<IShape>()}");
}
Console.WriteLine("Child container disposed");

public interface IShape
{
}

public class Circle : IShape
{
}

public class Square : IShape
{
}
