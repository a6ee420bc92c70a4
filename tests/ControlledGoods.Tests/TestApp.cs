/*
 * Hosts the client's components in bUnit with the same service registrations as the client
 * program, routing every HTTP call to an API built by ApiHost on an in-process TestServer.
 * window.localStorage is replaced by a dictionary that tests can read and seed directly. Requests
 * are counted through the spinner's OnShow event. Helpers sign in through the API, build unsigned
 * tokens with a chosen expiry, and poll assertions that no render would trigger. Disposal tears
 * down the bUnit context and then the API host.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http.Json;
using Bunit;
using ControlledGoods.Api;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.DataUtils;
using ControlledGoods.App.Services;
using ControlledGoods.App.Services.Auth;
using ControlledGoods.App.Services.Spinner;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Radzen;

namespace ControlledGoods.Tests;

/// <summary>
/// A bUnit context holding the client's services wired as Program.cs wires them, talking to the
/// stand-in API in-process, with window.localStorage kept in memory.
/// </summary>
public sealed class TestApp : BunitContext
{
    /// <summary>
    /// The password that SignInAsync sends, and that the sign-in tests submit for users they expect
    /// to succeed.
    /// </summary>
    public const string Password = "Passw0rd!";

    public WebApplication Api { get; }
    public Store Store => Api.Services.GetRequiredService<Store>();
    public Dictionary<string, string> LocalStorage { get; } = new();
    /// <summary>
    /// Incremented on each OnShow of the SpinnerService. The tests read it as the number of HTTP
    /// calls the client made.
    /// </summary>
    public int RequestCount { get; private set; }

    public TestApp()
    {
        // The first in-process calls of a run can take longer than bUnit's one-second default.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        // The API is started synchronously because a constructor cannot await. The TestServer's
        // handler and base address must exist before the HTTP client is registered.
        Api = ApiHost.Build([], builder => builder.WebHost.UseTestServer());
        Api.StartAsync().GetAwaiter().GetResult();
        TestServer server = Api.GetTestServer();

        // Registered after bUnit's own JS runtime, so this is the one the container resolves.
        Services.AddSingleton<IJSRuntime>(new LocalStorageJsRuntime(LocalStorage));
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());

        // The registrations of Program.cs, with the stand-in's in-process handler under the chain.
        Services.Configure<PaginationParameters>(_ => { });
        Services.AddAuthorizationCore();
        // bUnit puts placeholders in first, which AddAuthorizationCore keeps; AuthorizeView needs the real ones.
        Services.AddSingleton<Microsoft.AspNetCore.Authorization.IAuthorizationService, Microsoft.AspNetCore.Authorization.DefaultAuthorizationService>();
        Services.AddSingleton<Microsoft.AspNetCore.Authorization.IAuthorizationPolicyProvider, Microsoft.AspNetCore.Authorization.DefaultAuthorizationPolicyProvider>();
        Services.AddAutoMapper(typeof(ControlledGoods.App.Profiles.Mappings).Assembly);
        Services.AddSingleton<SpinnerService>();
        Services.AddScoped<ILocalStorageService, LocalStorageService>();
        Services.AddScoped<IJwtHandler, JwtHandler>();
        Services.AddTransient<SpinnerHttpMessageHandler>();
        Services.AddTransient<BearerTokenHandler>();
        // Handlers added first sit outermost. A request passes the spinner handler, then the
        // bearer handler, then the TestServer handler, which serves it in-process without a
        // socket.
        Services.AddHttpClient("AppClient", client => client.BaseAddress = server.BaseAddress)
            .AddHttpMessageHandler<SpinnerHttpMessageHandler>()
            .AddHttpMessageHandler<BearerTokenHandler>()
            .ConfigurePrimaryHttpMessageHandler(() => server.CreateHandler());
        Services.AddScoped(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient("AppClient"));
        // IClient gets its own client from the same named registration, so its calls pass through
        // the same handler chain.
        Services.AddScoped<IClient, ControlledGoods.App.Services.Client>(sp => new ControlledGoods.App.Services.Client(sp.GetRequiredService<IHttpClientFactory>().CreateClient("AppClient")));
        Services.AddScoped<IGoodDataService, GoodDataService>();
        Services.AddSingleton<IGoodSearchService, GoodSearchService>();
        Services.AddScoped<IIdentificationTypeDataService, IdentificationTypeDataService>();
        Services.AddScoped<ILanguageDataService, LanguageDataService>();
        Services.AddScoped<ILicenseIssuingAgencyDataService, LicenseIssuingAgencyDataService>();
        Services.AddScoped<ILicenseTypeDataService, LicenseTypeDataService>();
        Services.AddScoped<IUserDataService, UserDataService>();
        Services.AddScoped<IRegulationDataService, RegulationDataService>();
        Services.AddScoped<IRegulationCategoryDataService, RegulationCategoryDataService>();
        Services.AddScoped<IAuditDataService, AuditDataService>();
        Services.AddScoped<IAuditActionDataService, AuditActionDataService>();
        Services.AddScoped<IAdministrativeUnitDataService, AdministrativeUnitDataService>();
        Services.AddScoped<IAlertsService, AlertsService>();
        Services.AddScoped<SecurityService>();
        Services.AddScoped<AuthenticationStateProvider, AuthStateProvider>();
        Services.AddRadzenComponents();
        Services.AddScoped<DialogService, MarkupDialogService>();
        Services.AddScoped<BearerTokenLifecycleManager>();

        // Resolving a service makes bUnit build the provider, so this must follow every
        // registration.
        Services.GetRequiredService<SpinnerService>().OnShow += () => RequestCount++;
    }

    /// <summary>
    /// Signs in at the stand-in as the given user and stores the token as the login page does.
    /// </summary>
    public async Task SignInAsync(string login)
    {
        using var http = Api.GetTestClient();
        // Calls the API's credentials endpoint directly, bypassing the client, and fails the test
        // on any non-success status.
        var response = await http.PostAsJsonAsync("api/Auth/AuthUserClientCredentials",
            new { login_id = login, domain = "cg", password = Password, app = "", group_code = "" });
        response.EnsureSuccessStatusCode();
        var body = await response.Content.ReadFromJsonAsync<ControlledGoods.ViewModels.Auth.AuthUserClientCredentialsResponse>();
        LocalStorage["access_token"] = body!.access_token;
    }

    /// <summary>
    /// A token in the shape the stand-in issues, expiring at the given time.
    /// </summary>
    public static string MakeToken(string sub, DateTime expiresUtc)
    {
        // The payload holds sub, exp in Unix seconds, a user object whose first_name is the sub,
        // and a single read-only permission. The header carries no signing credentials, so the
        // token is unsigned.
        var payload = new JwtPayload { { "sub", sub }, { "exp", new DateTimeOffset(expiresUtc).ToUnixTimeSeconds() },
            { "user", new Dictionary<string, object> { { "first_name", sub } } }, { "perms", new[] { "CTRLGOODS_READONLY_PERM" } } };
        return new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(new JwtHeader(), payload));
    }

    /// <summary>
    /// Polls the assertion on the renderer's thread: a dialog or a navigation renders nothing that
    /// WaitForAssertion would wake on.
    /// </summary>
    public static async Task EventuallyAsync<T>(IRenderedComponent<T> page, Action assertion) where T : class, IComponent
    {
        // Retries every 20 ms. While the 10-second deadline has not passed, an xUnit assertion
        // failure is swallowed and retried. After the deadline the filter no longer matches, so
        // the last failure propagates. Any other exception type ends the loop at once.
        for (var end = DateTime.UtcNow + TimeSpan.FromSeconds(10); ; await Task.Delay(20))
        {
            try { await page.InvokeAsync(assertion); return; }
            catch (Xunit.Sdk.XunitException) when (DateTime.UtcNow < end) { }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The bUnit context is disposed first so components stop before the API host they call is
        // shut down.
        base.Dispose(disposing);
        if (disposing)
        {
            Api.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// Plays the localStorageFunctions object of index.html over a dictionary; other calls
    /// (Radzen's) answer with defaults.
    /// </summary>
    private sealed class LocalStorageJsRuntime(Dictionary<string, string> storage) : IJSRuntime
    {
        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args)
        {
            // The first argument is taken as the storage key. With no arguments the key is the
            // empty string.
            string key = args?.FirstOrDefault()?.ToString() ?? string.Empty;
            object? result = null;
            switch (identifier)
            {
                case "localStorageFunctions.setItem":
                    // setItem assumes a second argument holding the value and stores its string
                    // form, overwriting any earlier entry.
                    storage[key] = args![1]!.ToString()!;
                    break;
                case "localStorageFunctions.getItem":
                    result = storage.GetValueOrDefault(key);
                    break;
                case "localStorageFunctions.removeItem":
                    // removeItem returns the removed value, or null when the key was absent.
                    storage.Remove(key, out string? removed);
                    result = removed;
                    break;
            }
            // If the result is missing or not of the requested type, the call returns default.
            // Calls other than the three localStorage functions, such as Radzen's, therefore get
            // default without throwing.
            return ValueTask.FromResult(result is TValue value ? value : default!);
        }

        /// <summary>
        /// The cancellation token is ignored. Every call completes synchronously.
        /// </summary>
        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args)
            => InvokeAsync<TValue>(identifier, args);
    }
}
