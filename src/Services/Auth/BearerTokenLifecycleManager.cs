using Microsoft.AspNetCore.Components.Authorization;

namespace ControlledGoods.App.Services.Auth
{
    /// <summary>
    /// Watches the stored access token: when its expiry passes during the session, it signs the user
    /// out and raises OnTokenExpired. It re-arms whenever the authentication state changes.
    /// </summary>
    public class BearerTokenLifecycleManager : IDisposable
    {
        private readonly ILocalStorageService _localStorageService;
        private readonly IJwtHandler _jwtHandler;
        private readonly AuthenticationStateProvider _authStateProvider;
        private readonly Timer _timer;

        public event Action? OnTokenExpired;

        public BearerTokenLifecycleManager(ILocalStorageService localStorageService, IJwtHandler jwtHandler, AuthenticationStateProvider authStateProvider)
        {
            _localStorageService = localStorageService;
            _jwtHandler = jwtHandler;
            _authStateProvider = authStateProvider;
            // A Timer built with only a callback starts stopped. It first fires once ArmAsync
            // gives it a due time. The callback discards the task, so failures inside
            // CheckTokenAsync go unobserved.
            _timer = new Timer(_ => _ = CheckTokenAsync());
            _authStateProvider.AuthenticationStateChanged += OnAuthenticationStateChanged;
            _ = ArmAsync();
        }

        private void OnAuthenticationStateChanged(Task<AuthenticationState> task) => _ = ArmAsync();

        /// <summary>
        /// Sets the timer to the stored token's expiry; with no token there is nothing to watch.
        /// </summary>
        private async Task ArmAsync()
        {
            DateTime? expiry = await ReadExpiryAsync();
            if (expiry != null)
            {
                TimeSpan due = expiry.Value - DateTime.UtcNow;
                // A past expiry fires at once: 30 s ago gives -30 s, which is clamped to zero. The
                // infinite period makes each arming fire only once.
                _timer.Change(due < TimeSpan.Zero ? TimeSpan.Zero : due, Timeout.InfiniteTimeSpan);
            }
        }

        private async Task CheckTokenAsync()
        {
            DateTime? expiry = await ReadExpiryAsync();
            if (expiry == null)
            {
                return;
            }
            // The stored token may have been replaced by one that expires later, so the timer is
            // re-armed instead of signing the user out.
            if (expiry.Value > DateTime.UtcNow)
            {
                await ArmAsync();
                return;
            }
            // This requires the provider to be an AuthStateProvider. Any other provider throws
            // InvalidCastException inside the discarded task.
            await ((AuthStateProvider)_authStateProvider).Logout();
            OnTokenExpired?.Invoke();
        }

        private async Task<DateTime?> ReadExpiryAsync()
        {
            try
            {
                string? token = await _localStorageService.GetItem("access_token");
                return string.IsNullOrEmpty(token) ? null : _jwtHandler.ReadJwtToken(token).ValidTo;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
            _authStateProvider.AuthenticationStateChanged -= OnAuthenticationStateChanged;
            _timer.Dispose();
        }
    }
}
