/*
 * Builds the application shell in code: the Radzen dialog, notification, tooltip and context-menu
 * hosts; a header with a sidebar toggle, title and profile menu; a body that hosts the routed
 * page; and a sidebar with logo, navigation menu and version footer. The sidebarExpanded flag is
 * read by both RadzenBody and RadzenSidebar, so flipping it in the toggle handler moves them
 * together. The user's AuthenticationState is loaded in OnInitializedAsync and refreshed through
 * the provider's AuthenticationStateChanged event, which is subscribed there and removed in
 * Dispose. The profile menu template reads that state for the user name and gravatar email, and
 * choosing Logout signs out through the app's provider before moving to the login page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ControlledGoods.App.Shared
{
    public class MainLayout : LayoutComponentBase, IDisposable
    {
        [Inject]
        protected IJSRuntime JSRuntime { get; set; } = default!;

        [Inject]
        protected NavigationManager NavigationManager { get; set; } = default!;

        [Inject]
        protected DialogService DialogService { get; set; } = default!;

        [Inject]
        protected TooltipService TooltipService { get; set; } = default!;

        [Inject]
        protected ContextMenuService ContextMenuService { get; set; } = default!;

        [Inject]
        protected NotificationService NotificationService { get; set; } = default!;

        /// <summary>
        /// In this layout the security service is consulted only to decide, on each render, whether
        /// the profile menu is shown.
        /// </summary>
        [Inject]
        protected ControlledGoods.App.Services.SecurityService Security { get; set; } = default!;

        /// <summary>
        /// Starts true, so the sidebar and body begin expanded; it is passed to both
        /// RadzenBody.Expanded and RadzenSidebar.Expanded so the two always agree.
        /// </summary>
        private bool sidebarExpanded = true;

        /// <summary>
        /// Null until the awaited call in OnInitializedAsync completes; the profile template uses
        /// null-conditional access, so a render before then shows "Guest" and passes no email to
        /// the gravatar.
        /// </summary>
        private AuthenticationState? authState;

        /// <summary>
        /// Runs as the sidebar toggle's Click callback; because that EventCallback is created with
        /// this component as receiver, Blazor re-renders the layout afterwards, so a flip from true
        /// to false collapses the sidebar and updates the body in the same render.
        /// </summary>
        private void SidebarToggleClick()
        {
            this.sidebarExpanded = !this.sidebarExpanded;
        }

        /// <summary>
        /// Read only by the sidebar footer, for the ApplicationSettings:Version and
        /// ApplicationSettings:Environment keys.
        /// </summary>
        [Inject]
        private Microsoft.Extensions.Configuration.IConfiguration? Configuration { get; set; }

        /// <summary>
        /// The registered authentication provider; the initial state is read straight from it,
        /// while logout and the change subscription go through the authStateProvider property,
        /// which views it as the app's own provider type.
        /// </summary>
        [Inject]
        private AuthenticationStateProvider? AuthStateProvider { get; set; }

        /// <summary>
        /// Matches the clicked item's Value against the literal "Logout", which must stay equal to
        /// the Value given to the menu item in the render tree; any other value does nothing.
        /// </summary>
        protected async void ProfileMenuClick(Radzen.Blazor.RadzenProfileMenuItem args)
        {
            if ((string)args.Value == "Logout")
            {
                // Awaited first, so navigation happens only after the provider's logout has
                // finished.
                await authStateProvider.Logout();
                // Client-side navigation without a full page reload, adding a history entry rather
                // than replacing the current one.
                NavigationManager.NavigateTo("/login", false, false);
            }
        }

        /// <summary>
        /// Hand-written render tree: each sequence number is a fixed literal that rises in source
        /// order, which Blazor's diffing uses to match frames between renders, so new frames need
        /// their own unique number in order rather than a computed one. Every OpenComponent is
        /// closed on the same builder before the next sibling, and nested content is passed as
        /// RenderFragment lambdas that each get their own builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The dialog, notification, tooltip and context-menu components are placed once at the
            // root so the matching injected Radzen services have a host to render into.
            builder.OpenComponent<RadzenDialog>(0);
            builder.CloseComponent();
            builder.AddMarkupContent(1, "\r\n");
            builder.OpenComponent<RadzenNotification>(2);
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.OpenComponent<RadzenTooltip>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n");
            builder.OpenComponent<RadzenContextMenu>(6);
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\r\n");
            builder.OpenComponent<RadzenLayout>(8);
            // The grid areas place the sidebar in the left column across both rows, with the
            // header above the body in the right column.
            builder.AddComponentParameter(9, "style", "grid-template-areas: 'rz-sidebar rz-header' 'rz-sidebar rz-body';");
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(layout =>
            {
                layout.OpenComponent<RadzenHeader>(11);
                layout.AddAttribute(12, "ChildContent", (RenderFragment)(header =>
                {
                    header.OpenComponent<RadzenRow>(13);
                    header.AddComponentParameter(14, "JustifyContent", JustifyContent.Start);
                    header.AddComponentParameter(15, "AlignItems", AlignItems.Center);
                    header.AddComponentParameter(16, "Gap", "0");
                    header.AddAttribute(17, "ChildContent", (RenderFragment)(headerRow =>
                    {
                        // Column sizes 1, 2 and 9 add up to the 12-column width of the row:
                        // toggle, title, then the profile area taking the rest.
                        headerRow.OpenComponent<RadzenColumn>(18);
                        headerRow.AddComponentParameter(19, "Size", 1);
                        headerRow.AddAttribute(20, "ChildContent", (RenderFragment)(toggleColumn =>
                        {
                            toggleColumn.OpenComponent<RadzenSidebarToggle>(21);
                            // Binds the toggle to SidebarToggleClick with this layout as receiver,
                            // which is what triggers the re-render after the flag changes.
                            toggleColumn.AddComponentParameter(22, "Click", EventCallback.Factory.Create<EventArgs>(this, SidebarToggleClick));
                            toggleColumn.CloseComponent();
                        }));
                        headerRow.CloseComponent();
                        headerRow.AddMarkupContent(23, "\r\n            ");
                        headerRow.OpenComponent<RadzenColumn>(24);
                        headerRow.AddComponentParameter(25, "Size", 2);
                        headerRow.AddAttribute(26, "ChildContent", (RenderFragment)(titleColumn =>
                        {
                            titleColumn.OpenComponent<RadzenText>(27);
                            titleColumn.AddComponentParameter(28, "Text", "CONTROLLED GOODS");
                            titleColumn.AddComponentParameter(29, "TextStyle", TextStyle.H6);
                            titleColumn.AddComponentParameter(30, "class", "rz-mb-0");
                            titleColumn.AddComponentParameter(31, "style", "color: var(--rz-primary-white); align-items:flex-start;");
                            titleColumn.CloseComponent();
                        }));
                        headerRow.CloseComponent();
                        headerRow.AddMarkupContent(32, "\r\n            ");
                        headerRow.OpenComponent<RadzenColumn>(33);
                        headerRow.AddComponentParameter(34, "Size", 9);
                        headerRow.AddAttribute(35, "ChildContent", (RenderFragment)(profileColumn =>
                        {
                            profileColumn.OpenComponent<RadzenStack>(36);
                            profileColumn.AddComponentParameter(37, "AlignItems", AlignItems.Center);
                            profileColumn.AddComponentParameter(38, "Orientation", Orientation.Horizontal);
                            profileColumn.AddComponentParameter(39, "JustifyContent", JustifyContent.End);
                            profileColumn.AddAttribute(40, "ChildContent", (RenderFragment)(profileStack =>
                            {
                                // The profile menu sits in a stack justified to the end, keeping
                                // it at the right edge of the header.
                                profileStack.OpenComponent<RadzenProfileMenu>(41);
                                // Evaluated on every render of the layout, so the menu appears
                                // only while the security service reports an authenticated user.
                                profileStack.AddComponentParameter(42, "Visible", Security.IsAuthenticated());
                                // Routes item clicks to ProfileMenuClick, which receives the
                                // chosen RadzenProfileMenuItem.
                                profileStack.AddComponentParameter(43, "Click", EventCallback.Factory.Create<RadzenProfileMenuItem>(this, ProfileMenuClick));
                                profileStack.AddAttribute(44, "ChildContent", (RenderFragment)(menuItems =>
                                {
                                    menuItems.OpenComponent<RadzenProfileMenuItem>(45);
                                    menuItems.AddComponentParameter(46, "Text", "Logout");
                                    // Must match the string compared in ProfileMenuClick, or
                                    // choosing this item will not sign out.
                                    menuItems.AddComponentParameter(47, "Value", "Logout");
                                    menuItems.AddComponentParameter(48, "Icon", "power_settings_new");
                                    menuItems.CloseComponent();
                                }));
                                profileStack.AddAttribute(49, "Template", (RenderFragment)(template =>
                                {
                                    // Falls back to "Guest" when the state, user, identity or name
                                    // is missing, for example before initialization completes.
                                    template.AddContent(50, authState?.User?.Identity?.Name ?? "Guest");
                                    template.AddMarkupContent(51, "\r\n                            ");
                                    template.OpenComponent<RadzenGravatar>(52);
                                    // Uses the user's email claim when present; with no state or
                                    // no such claim the gravatar receives null.
                                    template.AddComponentParameter(53, "Email", authState?.User?.FindFirst(ClaimTypes.Email)?.Value);
                                    template.CloseComponent();
                                }));
                                profileStack.CloseComponent();
                            }));
                            profileColumn.CloseComponent();
                        }));
                        headerRow.CloseComponent();
                    }));
                    header.CloseComponent();
                }));
                layout.CloseComponent();
                layout.AddMarkupContent(54, "\r\n    ");
                layout.OpenComponent<RadzenBody>(55);
                // Same flag as the sidebar's Expanded below, so body and sidebar change in step.
                layout.AddComponentParameter(56, "Expanded", sidebarExpanded);
                layout.AddAttribute(57, "ChildContent", (RenderFragment)(body =>
                {
                    body.OpenComponent<RadzenRow>(58);
                    body.AddComponentParameter(59, "class", "rz-mx-auto rz-px-4 rz-pt-2 rz-pt-md-4 rz-pt-lg-6 rz-pt-xl-12 rz-pb-2 rz-pb-lg-12");
                    body.AddAttribute(60, "ChildContent", (RenderFragment)(bodyRow =>
                    {
                        bodyRow.OpenComponent<RadzenColumn>(61);
                        bodyRow.AddComponentParameter(62, "Size", 12);
                        bodyRow.AddAttribute(63, "ChildContent", (RenderFragment)(bodyColumn =>
                        {
                            // Body is the routed page content that the router supplies to this
                            // layout.
                            bodyColumn.AddContent(64, Body);
                        }));
                        bodyRow.CloseComponent();
                    }));
                    body.CloseComponent();
                }));
                layout.CloseComponent();
                layout.AddMarkupContent(65, "\r\n    ");
                layout.OpenComponent<RadzenSidebar>(66);
                layout.AddComponentParameter(67, "Expanded", sidebarExpanded);
                layout.AddComponentParameter(68, "style", "z-index: 2");
                layout.AddAttribute(69, "ChildContent", (RenderFragment)(sidebar =>
                {
                    sidebar.OpenComponent<RadzenStack>(70);
                    sidebar.AddComponentParameter(71, "AlignItems", AlignItems.Center);
                    sidebar.AddComponentParameter(72, "class", "rz-py-4 rz-py-lg-6");
                    sidebar.AddComponentParameter(73, "Style", "padding: var(--rz-panel-menu-item-padding); border-bottom: var(--rz-panel-menu-item-border);");
                    sidebar.AddAttribute(74, "ChildContent", (RenderFragment)(logoStack =>
                    {
                        logoStack.OpenComponent<RadzenLink>(75);
                        // An empty path points the logo link at the app's base address.
                        logoStack.AddComponentParameter(76, "Path", "");
                        logoStack.AddComponentParameter(77, "target", "_blank");
                        logoStack.AddAttribute(78, "ChildContent", (RenderFragment)(logoLink =>
                        {
                            logoLink.OpenComponent<RadzenImage>(79);
                            logoLink.AddComponentParameter(80, "Path", "images/logo.png");
                            logoLink.AddComponentParameter(81, "Style", "width: 15rem;");
                            logoLink.CloseComponent();
                        }));
                        logoStack.CloseComponent();
                    }));
                    sidebar.CloseComponent();
                    sidebar.AddMarkupContent(82, "\r\n        ");
                    sidebar.OpenComponent<RadzenPanelMenu>(83);
                    sidebar.AddAttribute(84, "ChildContent", (RenderFragment)(menu =>
                    {
                        menu.OpenComponent<RadzenPanelMenuItem>(85);
                        menu.AddComponentParameter(86, "Text", "Dashboard");
                        // An empty path is the app's base route, so Dashboard is the landing page.
                        menu.AddComponentParameter(87, "Path", "");
                        menu.AddComponentParameter(88, "Icon", "home");
                        menu.CloseComponent();
                        menu.AddMarkupContent(89, "\r\n            ");
                        menu.OpenComponent<RadzenPanelMenuItem>(90);
                        menu.AddComponentParameter(91, "Text", "Goods");
                        menu.AddComponentParameter(92, "Path", "goods");
                        menu.AddComponentParameter(93, "Icon", "local_shipping");
                        menu.CloseComponent();
                        menu.AddMarkupContent(94, "\r\n            ");
                        menu.OpenComponent<RadzenPanelMenuItem>(95);
                        menu.AddComponentParameter(96, "Text", "Regulations");
                        menu.AddComponentParameter(97, "Path", "regulations");
                        menu.AddComponentParameter(98, "Icon", "gavel");
                        menu.CloseComponent();
                        menu.AddMarkupContent(99, "\r\n            ");
                        menu.OpenComponent<RadzenPanelMenuItem>(100);
                        menu.AddComponentParameter(101, "Text", "Alerts");
                        menu.AddComponentParameter(102, "Path", "alerts");
                        menu.AddComponentParameter(103, "Icon", "warning_amber");
                        menu.CloseComponent();
                        menu.AddMarkupContent(104, "\r\n            ");
                        menu.OpenComponent<RadzenPanelMenuItem>(105);
                        menu.AddComponentParameter(106, "Text", "Audits");
                        menu.AddComponentParameter(107, "Path", "audits");
                        menu.AddComponentParameter(108, "Icon", "fact_check");
                        menu.CloseComponent();
                        menu.AddMarkupContent(109, "\r\n            ");
                        menu.OpenComponent<RadzenPanelMenuItem>(110);
                        menu.AddComponentParameter(111, "Text", "Users");
                        menu.AddComponentParameter(112, "Path", "users");
                        menu.AddComponentParameter(113, "Icon", "people");
                        menu.CloseComponent();
                    }));
                    sidebar.CloseComponent();
                    sidebar.AddMarkupContent(114, "\r\n        ");
                    sidebar.OpenComponent<RadzenStack>(115);
                    sidebar.AddComponentParameter(116, "AlignItems", AlignItems.Center);
                    sidebar.AddComponentParameter(117, "Gap", "0");
                    sidebar.AddComponentParameter(118, "class", "rz-py-4 rz-py-lg-6");
                    sidebar.AddComponentParameter(119, "Style", "padding: var(--rz-panel-menu-item-padding);");
                    sidebar.AddAttribute(120, "ChildContent", (RenderFragment)(footer =>
                    {
                        footer.OpenComponent<RadzenText>(121);
                        // Built on every render from two configuration keys; the IConfiguration
                        // indexer returns null for a missing key, which interpolates as empty
                        // text.
                        footer.AddComponentParameter(122, "Text", $"ZalsaRen Risk Controlled Goods v{Configuration!["ApplicationSettings:Version"]} ({Configuration!["ApplicationSettings:Environment"]})");
                        footer.AddComponentParameter(123, "TextStyle", TextStyle.Caption);
                        footer.AddComponentParameter(124, "style", "color: var(--rz-text-disabled-color);");
                        footer.AddComponentParameter(125, "TagName", TagName.P);
                        footer.AddComponentParameter(126, "TextAlign", TextAlign.Center);
                        footer.CloseComponent();
                        footer.AddMarkupContent(127, "\r\n            ");
                        footer.OpenComponent<RadzenText>(128);
                        // Takes the year from the local clock each time the footer renders.
                        footer.AddComponentParameter(129, "Text", $"Copyright Ⓒ {DateTime.Now.Year}");
                        footer.AddComponentParameter(130, "TextStyle", TextStyle.Caption);
                        footer.AddComponentParameter(131, "class", "rz-mb-0");
                        footer.AddComponentParameter(132, "style", "color: var(--rz-text-disabled-color);");
                        footer.AddComponentParameter(133, "TagName", TagName.P);
                        footer.AddComponentParameter(134, "TextAlign", TextAlign.Center);
                        footer.CloseComponent();
                    }));
                    sidebar.CloseComponent();
                }));
                layout.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Views the injected provider as the app's AuthStateProvider type, which exposes Logout
        /// and is where the layout subscribes to AuthenticationStateChanged.
        /// </summary>
        private ControlledGoods.App.Services.AuthStateProvider? authStateProvider

        {
            get
            {
                return this.AuthStateProvider as ControlledGoods.App.Services.AuthStateProvider;
            }
        }

        /// <summary>
        /// Blazor renders once while the await is pending and again after it completes, which is
        /// why authState is nullable and guarded in the template. The subscription afterwards keeps
        /// later sign-ins and sign-outs reflected in the header.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            authState = await AuthStateProvider!.GetAuthenticationStateAsync();
            this.authStateProvider!.AuthenticationStateChanged += OnAuthenticationStateChanged;
        }

        /// <summary>
        /// The provider hands over the state as a task; it is awaited before use, and
        /// StateHasChanged is sent through InvokeAsync because the event may be raised outside the
        /// renderer's synchronization context.
        /// </summary>
        private async void OnAuthenticationStateChanged(Task<AuthenticationState> task)
        {
            authState = await task;
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Removes the handler added in OnInitializedAsync so the provider stops calling into this
        /// layout once it is torn down.
        /// </summary>
        public void Dispose()
        {
            this.authStateProvider!.AuthenticationStateChanged -= OnAuthenticationStateChanged;
        }
    }
}
