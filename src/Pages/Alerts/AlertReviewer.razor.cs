/*
 * Shows a read-only view of one alert, with only a title and the shared alert details component
 * for the id in the route. It loads no data and offers no actions of its own.
 */
using AutoMapper;
using ControlledGoods.App.Components;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

namespace ControlledGoods.App.Pages.Alerts;

// Opened from the alerts and from an alert's audit, so the roles of both pages are admitted.
[Authorize(Roles = "CTRLGOODS_DATAENTRY_PERM,CTRLGOODS_READONLY_PERM,CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_AUDITOR_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
[Route($"/alertreview/{{AlertId:int}}/")]
public class AlertReviewer : ComponentBase
{
    /// <summary>
    /// Bound from the integer route segment, so a non-numeric id does not match this page.
    /// </summary>
    [Parameter]
    public int AlertId { get; set; }

    /// <summary>
    /// The sequence numbers are fixed literals, as Blazor's diff requires.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenText>(0);
        builder.AddComponentParameter(1, "TextStyle", TextStyle.H6);
        builder.AddComponentParameter(2, "TagName", TagName.H2);
        builder.AddComponentParameter(3, "class", "my-4");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(title => title.AddContent(5, "Alert Review")));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\r\n\r\n");

        // All loading and display of the alert is left to this component.
        builder.OpenComponent<AlertDetails>(7);
        builder.AddComponentParameter(8, "AlertId", AlertId);
        builder.CloseComponent();
    }
}
