using Microsoft.JSInterop;

namespace ControlledGoods.App.Services.Auth
{
    /// <summary>
    /// Reads and writes window.localStorage through the localStorageFunctions object in index.html,
    /// the same raw strings that the login page stores.
    /// </summary>
    public class LocalStorageService : ILocalStorageService
    {
        private readonly IJSRuntime _jsRuntime;

        public LocalStorageService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public async Task<string> GetItem(string key)
        {
            return await _jsRuntime.InvokeAsync<string>("localStorageFunctions.getItem", key);
        }

        public async Task<bool> SetItem(string key, string value)
        {
            await _jsRuntime.InvokeVoidAsync("localStorageFunctions.setItem", key, value);
            return true;
        }

        public async Task<string> RemoveItem(string key)
        {
            return await _jsRuntime.InvokeAsync<string>("localStorageFunctions.removeItem", key);
        }
    }
}
