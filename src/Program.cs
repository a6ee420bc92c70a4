/*
 * Sets up and starts the Blazor WebAssembly client: it loads configuration, mounts the root
 * components and registers services in the dependency container. Calls to the API go through the
 * named "AppClient" HttpClient, whose requests pass through the spinner and bearer-token handlers,
 * and the data services and Radzen UI services are registered here. When a service type is
 * registered more than once, the container resolves the last registration.
 */
using ControlledGoods.App.Contracts;
using ControlledGoods.App.DataUtils;
using ControlledGoods.App.Services;
using ControlledGoods.App.Services.Auth;
using ControlledGoods.App.Services.Spinner;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Radzen;
using System.Net.Http.Json;

var builder = WebAssemblyHostBuilder.CreateDefault();
builder.Configuration.AddJsonFile("appsettings.json");
// Loaded after the base file, so any key it defines overrides the base value; a missing
// environment file is skipped.
builder.Configuration.AddJsonFile($"appsettings.{builder.HostEnvironment.Environment}.json", optional: true);

// Binds the "PaginationParameters" section so that consumers can receive it as options.
builder.Services.Configure<PaginationParameters>(builder.Configuration.GetSection("PaginationParameters"));
builder.RootComponents.Add<global::ControlledGoods.App.App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddAuthorizationCore();
builder.Services.AddAutoMapper(AppDomain.CurrentDomain.GetAssemblies());
builder.Services.AddSingleton<SpinnerService>();
builder.Services.AddScoped<ILocalStorageService, LocalStorageService>();
builder.Services.AddScoped<IJwtHandler, JwtHandler>();
builder.Services.AddTransient<SpinnerHttpMessageHandler>();
builder.Services.AddTransient<BearerTokenHandler>();

// The handler added first is the outermost, so SpinnerHttpMessageHandler wraps BearerTokenHandler,
// and BearerTokenHandler runs just before the request is sent.
builder.Services.AddHttpClient("AppClient", client =>
{
    // The configure lambda runs each time a client is created, so a missing ApiUrl throws then,
    // not at startup.
    client.BaseAddress = new Uri(builder.Configuration["ApiUrl"] ?? throw new Exception("Missing configuration item for ApiUrl"));
})
    .AddHttpMessageHandler<SpinnerHttpMessageHandler>()
    .AddHttpMessageHandler<BearerTokenHandler>();

// Components that inject HttpClient directly get the same base address and handler pipeline.
builder.Services.AddScoped(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient("AppClient"));

builder.Services.AddScoped<IClient, Client>(sp => new Client(sp.GetRequiredService<IHttpClientFactory>().CreateClient("AppClient")));
builder.Services.AddScoped<IGoodDataService, GoodDataService>();
builder.Services.AddSingleton<IGoodSearchService, GoodSearchService>();
builder.Services.AddScoped<IIdentificationTypeDataService, IdentificationTypeDataService>();
builder.Services.AddScoped<ILanguageDataService, LanguageDataService>();
builder.Services.AddScoped<ILicenseIssuingAgencyDataService, LicenseIssuingAgencyDataService>();
builder.Services.AddScoped<ILicenseTypeDataService, LicenseTypeDataService>();
builder.Services.AddScoped<IUserDataService, UserDataService>();
builder.Services.AddScoped<IRegulationDataService, RegulationDataService>();
builder.Services.AddScoped<IRegulationCategoryDataService, RegulationCategoryDataService>();
builder.Services.AddScoped<IAuditDataService, AuditDataService>();
builder.Services.AddScoped<IAuditActionDataService, AuditActionDataService>();
builder.Services.AddScoped<IAdministrativeUnitDataService, AdministrativeUnitDataService>();
builder.Services.AddScoped<IAlertsService, AlertsService>();
builder.Services.AddScoped<IAuditDataService, AuditDataService>();
builder.Services.AddScoped<DialogService>();
builder.Services.AddScoped<NotificationService>();
builder.Services.AddScoped<TooltipService>();
builder.Services.AddScoped<ContextMenuService>();
builder.Services.AddScoped<SecurityService>();
builder.Services.AddScoped<AuthenticationStateProvider, AuthStateProvider>();
builder.Services.AddRadzenComponents();
// After AddRadzenComponents, so the pages get the DialogService that renders their messages as markup.
builder.Services.AddScoped<DialogService, MarkupDialogService>();
builder.Services.AddScoped<NotificationService>();
builder.Services.AddScoped<BearerTokenLifecycleManager>();
// Builds the container and runs the app until the page closes.
await builder.Build().RunAsync();
