/*
 * Drives the login page and the app shell in a bUnit context backed by the in-process API, and
 * checks what signing in leaves behind: the stored access token, the authentication state read
 * back from it, and which routes admit a signed-out user or a reader. Each test builds its own
 * TestApp, so local storage, the data store and the request count start fresh. Tokens are either
 * obtained by signing in or written straight into local storage before anything reads them.
 */
using Bunit;
using Bunit.TestDoubles;
using ControlledGoods.Api;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Radzen;
using Radzen.Blazor;
using Xunit;
using AppRoot = ControlledGoods.App.App;
using LoginPage = ControlledGoods.App.Pages.Login.Login;

namespace ControlledGoods.Tests;

public class SignInTests
{
    /// <summary>
    /// Renders a fresh login page and fires the RadzenLogin component's Login callback directly
    /// through the renderer's InvokeAsync. This goes through the page's submit handling without
    /// typing into inputs.
    /// </summary>
    private static async Task SubmitAsync(TestApp app, string username, string password)
    {
        var page = app.Render<LoginPage>();
        var login = page.FindComponent<RadzenLogin>();
        await page.InvokeAsync(() => login.Instance.Login.InvokeAsync(new LoginArgs { Username = username, Password = password }));
    }

    /// <summary>
    /// Reads the authentication state from whichever AuthenticationStateProvider the container
    /// resolves, which in TestApp is AuthStateProvider, so it reflects what is currently in local
    /// storage.
    /// </summary>
    private static Task<AuthenticationState> StateAsync(TestApp app)
        => app.Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync();

    [Fact]
    public async Task SignIn_StoresATokenThatReadsAsTheUserWithTheTokensNameAndRoles()
    {
        await using var app = new TestApp();

        // The test expects the signed-in name to read as "admin" for the username "admin@cg". It
        // also expects exactly the permissions carried by the token to become roles.
        await SubmitAsync(app, "admin@cg", TestApp.Password);

        Assert.True(app.LocalStorage.ContainsKey("access_token"));
        var user = (await StateAsync(app)).User;
        Assert.Equal("admin", user.Identity!.Name);
        Assert.True(user.IsInRole("CTRLGOODS_REGULATIONADMIN_PERM"));
        Assert.False(user.IsInRole("CTRLGOODS_READONLY_PERM"));
    }

    [Fact]
    public async Task UsernameWithoutAt_IsRefusedWithItsMessage_AndSendsNoRequest()
    {
        await using var app = new TestApp();
        var page = app.Render<LoginPage>();

        // "alice" has no '@', so the page must reject it before any HTTP call. RequestCount
        // staying at zero checks that no request reached the spinner handler.
        await page.InvokeAsync(() => page.FindComponent<RadzenLogin>().Instance.Login.InvokeAsync(new LoginArgs { Username = "alice", Password = TestApp.Password }));

        Assert.Contains("Username must contain '@'", page.Markup);
        Assert.Equal(0, app.RequestCount);
    }

    [Fact]
    public async Task WrongPassword_ShowsLoginFailed_AndStoresNoToken()
    {
        await using var app = new TestApp();
        await SubmitAsync(app, "admin@cg", "wrong");

        // Login failure is reported through a Radzen notification rather than page markup, so the
        // test inspects the NotificationService's message list.
        Assert.Contains(app.Services.GetRequiredService<NotificationService>().Messages, m => m.Summary == "Login Failed");
        Assert.False(app.LocalStorage.ContainsKey("access_token"));
    }

    [Fact]
    public async Task ExpiredToken_ReadsAsSignedOut_AndIsRemoved()
    {
        await using var app = new TestApp();
        // The token expired one minute ago. Reading the state must both report signed out and
        // delete the stale token from storage.
        app.LocalStorage["access_token"] = TestApp.MakeToken("reader", DateTime.UtcNow.AddMinutes(-1));

        var user = (await StateAsync(app)).User;

        Assert.False(user.Identity!.IsAuthenticated);
        Assert.False(app.LocalStorage.ContainsKey("access_token"));
    }

    [Fact]
    public async Task Routes_AdmitNoOneSignedOutToAnAlertsReview_AndAReaderToViewAGoodButNotToEditIt()
    {
        await using var app = new TestApp();
        var navigation = app.Services.GetRequiredService<BunitNavigationManager>();
        var shell = app.Render<AppRoot>();

        await shell.InvokeAsync(() => navigation.NavigateTo("/alertreview/1/"));
        // The redirect to /login is a navigation with nothing to re-render, so this uses
        // EventuallyAsync instead of WaitForAssertion.
        await TestApp.EventuallyAsync(shell, () => Assert.Equal("/login", new Uri(navigation.Uri).AbsolutePath));

        await app.SignInAsync("reader");
        // Storing a token directly does not raise a state change, so the provider is told
        // explicitly before the next navigation. Without this the router would still see the
        // signed-out state.
        await shell.InvokeAsync(((ControlledGoods.App.Services.AuthStateProvider)app.Services.GetRequiredService<AuthenticationStateProvider>()).NotifyStateChanged);
        await shell.InvokeAsync(() => navigation.NavigateTo("/editgood/1"));
        await TestApp.EventuallyAsync(shell, () => Assert.Equal("/login", new Uri(navigation.Uri).AbsolutePath));
        // The refused edit must not have left a lock on the good, so good 1 still has no
        // GoodLocks.
        Assert.Empty(app.Store.Goods.Single(g => g.GoodId == 1).GoodLocks);
        await shell.InvokeAsync(() => navigation.NavigateTo("/viewgood/1"));
        shell.WaitForAssertion(() => Assert.Contains("Electronic systems, equipment and components.", shell.Markup), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task TokenExpiry_SignsOut_AndShowsTheSessionExpiredNoticeOverTheLoginPage()
    {
        await using var app = new TestApp();
        // What the stand-in issues when its tokens last twelve seconds.
        var tokens = new TokenService(new ConfigurationBuilder().AddInMemoryCollection([new("Jwt:LifetimeMinutes", "0.2")]).Build());
        app.LocalStorage["access_token"] = tokens.Issue(app.Store.Users.Single(u => u.LoginName == "reader"));
        var navigation = app.Services.GetRequiredService<BunitNavigationManager>();

        var shell = app.Render<AppRoot>();
        // "Active Regulations" appearing first confirms the reader was signed in before the token
        // ran out. Without it, the later login page could simply mean the sign-in never happened.
        shell.WaitForAssertion(() => Assert.Contains("Active Regulations", shell.Markup));

        shell.WaitForAssertion(() =>
        {
            Assert.NotEmpty(shell.FindComponents<RadzenLogin>());
            Assert.Contains("Session expired", shell.Markup);
        }, TimeSpan.FromSeconds(15));
        Assert.Equal("/login", new Uri(navigation.Uri).AbsolutePath);
        // A full page load would wipe the notice.
        Assert.False(navigation.History.First().Options.ForceLoad);
        Assert.False(app.LocalStorage.ContainsKey("access_token"));
        Assert.False((await StateAsync(app)).User.Identity!.IsAuthenticated);
    }
}
