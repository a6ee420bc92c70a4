using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Radzen;

namespace ControlledGoods.App.Services
{
    /// <summary>
    /// The pages write the string messages of Alert and Confirm as HTML, which Radzen.Blazor 4.32.7
    /// rendered as markup. Radzen.Blazor 11 renders a string message as text and takes markup as a
    /// RenderFragment, so these two hand the string on as markup.
    /// </summary>
    public class MarkupDialogService(NavigationManager navigationManager, IJSRuntime jsRuntime, IServiceProvider serviceProvider)
        : DialogService(navigationManager, jsRuntime, serviceProvider)
    {
        public override Task<bool?> Alert(string message = "", string? title = null, AlertOptions? options = null, CancellationToken? cancellationToken = null)
            => base.Alert(builder => builder.AddMarkupContent(0, message), title, options, cancellationToken);

        public override Task<bool?> Confirm(string? message = null, string? title = null, ConfirmOptions? options = null, CancellationToken? cancellationToken = null)
            => base.Confirm(builder => builder.AddMarkupContent(0, message), title, options, cancellationToken);
    }
}
