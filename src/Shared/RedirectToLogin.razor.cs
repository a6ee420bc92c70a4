/*
 * Renders nothing and, on initialization, redirects: users who are not authenticated go to Login
 * carrying the current relative path as redirectUrl, while authenticated users go to Unauthorized.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using System;
using System.Threading.Tasks;

namespace ControlledGoods.App.Shared
{
    public class RedirectToLogin : ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
        }
        [Parameter]
        public bool IsAuthenticated { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            if (!IsAuthenticated)
            {
                // Strips the base address, so base plus goods?id=5 yields goods?id=5, and the app
                // root yields an empty string.
                var returnUrl = NavigationManager.ToBaseRelativePath(NavigationManager.Uri);
                // if there is a return url
                if (!string.IsNullOrEmpty(returnUrl))
                {
                    // Escaping keeps the path's own ? and = inside one query value; forceLoad
                    // makes a full page load.
                    NavigationManager.NavigateTo($"Login?redirectUrl={Uri.EscapeDataString(returnUrl)}", forceLoad: true); 
                }
                else
                {
                    // otherwise redirect to login without a return url
                    NavigationManager.NavigateTo("Login", forceLoad: true);
                }
            }
            else
            {
                NavigationManager.NavigateTo("Unauthorized", replace: false, forceLoad: false);
            }
        }
    }
}
