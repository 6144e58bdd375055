using Microsoft.AspNetCore.Components.Server.Circuits;

namespace TeamApp;

/// <summary>
/// The services of the circuit whose event is being handled, for code outside the circuit's scope
/// (the MAUI Browser stand-in) that acts for the page calling it.
/// </summary>
public class CircuitServices : CircuitHandler
{
    static readonly AsyncLocal<IServiceProvider> current = new();
    readonly IServiceProvider _services;

    public CircuitServices(IServiceProvider services) => _services = services;

    public static IServiceProvider Current => current.Value;

    public static void Add(IServiceCollection services) =>
        services.AddScoped<CircuitHandler, CircuitServices>();

    public override Func<CircuitInboundActivityContext, Task> CreateInboundActivityHandler(Func<CircuitInboundActivityContext, Task> next) =>
        context =>
        {
            current.Value = _services;
            return next(context);
        };
}
