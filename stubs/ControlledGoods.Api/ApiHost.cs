// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

/// <summary>Builds the stand-in web app. Tests pass a configure step, e.g. to call UseTestServer().</summary>
public static class ApiHost
{
    public static WebApplication Build(string[] args, Action<WebApplicationBuilder>? configure = null)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddSingleton<Store>();
        // Absent values are left out rather than written as null: the client's DTOs refuse null
        // for members they mark as never null.
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull);
        builder.Services.AddSingleton<TokenService>();
        builder.Services.AddCors(o => o.AddDefaultPolicy(p => p.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));
        configure?.Invoke(builder);

        var app = builder.Build();
        app.UseCors();
        app.UseMiddleware<BearerAuthMiddleware>();

        app.MapAuthEndpoints();
        app.MapUsersEndpoints();
        app.MapRegulationsEndpoints();
        app.MapGoodsEndpoints();
        app.MapAlertsEndpoints();
        app.MapAuditsEndpoints();
        return app;
    }
}
