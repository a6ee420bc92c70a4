/*
 * Shows an alert for review at a route that carries the alert id and two content ids, and lets the
 * user submit the review after confirming it in a dialog. On start it loads the alert once through
 * the alerts service and derives its lock state into private fields. Those fields are also read
 * and flipped by a confirm-then-toggle lock handler. The page body is built by hand in the render
 * tree: a breadcrumb, a title, a Submit button and the shared alert details component. A block of
 * CSS is appended last.
 */
using AutoMapper;
using ControlledGoods.App.Components;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.Services;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace ControlledGoods.App.Pages.Alerts;

/// <summary>
/// A user holding any one of the listed roles is admitted. The route only matches when all three
/// segments parse as integers, and each one binds to the parameter of the same name.
/// </summary>
[Authorize(Roles = "CTRLGOODS_DATAENTRY_PERM,CTRLGOODS_READONLY_PERM,CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
[Route($"/alert/{{AlertId:int}}/alertreview/OldContent/{{AlertOldContentId:int}}/NewContent/{{AlertCurrentContentId:int}}")]
public class AlertReview : ComponentBase
{
    /// <summary>
    /// Emitted as raw markup at the end of every render. Because a style element applies to the
    /// whole document, these classes style anything on the page while it is shown.
    /// </summary>
    private const string ReviewStyles = "<style>\r\n    .sourceurl {\r\n        display: flex;\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    .content {\r\n        background-color: lightgrey;\r\n        margin-top: 20px;\r\n        border-radius: 5px;\r\n    }\r\n\r\n    .review-controls {\r\n        display: flex;\r\n        justify-content: flex-end;\r\n    }\r\n\r\n    #diffBar {\r\n        width: 3%;\r\n        height: 100%;\r\n        float: left;\r\n        position: relative;\r\n        background: #DDDDDD;\r\n    }\r\n\r\n    .diffBarLineLeft, .diffBarLineRight {\r\n        width: 50%;\r\n        float: left;\r\n        height: 0px;\r\n        cursor: pointer;\r\n    }\r\n\r\n    .inView {\r\n        background-image: url(\"../Content/InView.png\");\r\n        background-repeat: repeat;\r\n    }\r\n\r\n    #activeBar {\r\n        position: absolute;\r\n        top: 0px;\r\n        background-color: #6699FF;\r\n        opacity: 0.5;\r\n        filter: alpha(opacity='50');\r\n    }\r\n\r\n\r\n    #diffBox {\r\n        margin-left: auto;\r\n        margin-right: auto;\r\n        border: solid 2px #000000;\r\n    }\r\n\r\n    .lineText {\r\n        display: flex;\r\n        flex-wrap: wrap;\r\n    }\r\n\r\n\r\n    #leftPane, #rightPane {\r\n        float: left;\r\n        width: 50%;\r\n    }\r\n\r\n    .diffHeader {\r\n        font-weight: bold;\r\n        padding: 2px 0px 2px 10px;\r\n        background-color: #FFFFFF;\r\n        text-align: center;\r\n    }\r\n\r\n    .diffPane {\r\n        margin-right: 0px;\r\n        padding: 0px;\r\n        overflow: auto;\r\n        font-family: Courier New;\r\n        font-size: 1em;\r\n        border: 1px solid lightblue;\r\n        border-radius: 2px;\r\n    }\r\n\r\n    .diffTable {\r\n        width: 100%;\r\n        height: 100%;\r\n    }\r\n\r\n    .line {\r\n        padding-left: .2em;\r\n        white-space: nowrap;\r\n        width: 50%;\r\n    }\r\n\r\n    .piece {\r\n        font-size: 12px;\r\n    }\r\n\r\n    .lineNumber {\r\n        padding: 0 .3em;\r\n        background-color: #FFFFFF;\r\n        text-align: right;\r\n        border-top: 1px solid black;\r\n        border-bottom: 1px solid black;\r\n    }\r\n\r\n    .InsertedLine {\r\n        background-color: lightgreen;\r\n    }\r\n\r\n    .ModifiedLine {\r\n        background-color: #DCDCFF;\r\n        font-size: 0;\r\n    }\r\n\r\n    .DeletedLine {\r\n        background-color: #FFC864;\r\n    }\r\n\r\n    .UnchangedLine {\r\n        background-color: #FFFFFF;\r\n    }\r\n\r\n    .ImaginaryLine {\r\n        background-color: #C8C8C8;\r\n    }\r\n\r\n    .InsertedCharacter {\r\n        background-color: #FFFF96;\r\n    }\r\n\r\n    .DeletedCharacter {\r\n        background-color: #C86464;\r\n    }\r\n\r\n    .UnchangedCharacter {\r\n    }\r\n\r\n    .ImaginaryCharacter {\r\n    }\r\n\r\n    .clear {\r\n        clear: both;\r\n    }\r\n</style>";

    /// <summary>
    /// Starts empty and is replaced by the alert's locking user on load. A successful lock toggle
    /// then sets it to "Me" or back to empty.
    /// </summary>
    private String lockedByUser = String.Empty;

    [Inject]
    public IAlertsService AlertsService { get; set; } = null!;

    [Inject]
    public NavigationManager NavigationManager { get; set; } = null!;

    [Inject]
    public DialogService DialogService { get; set; } = null!;

    [Parameter]
    public int AlertCurrentContentId { get; set; }

    [Parameter]
    public int AlertId { get; set; }

    [Parameter]
    public int AlertOldContentId { get; set; }

    /// <summary>
    /// Set from the loaded alert and inverted locally after each confirmed lock change, without
    /// reloading the alert.
    /// </summary>
    private bool isLocked;
    private bool canUnlock;

    protected override async Task OnInitializedAsync()
    {
        // Blazor may render once before this await completes, so the page can first appear with
        // the lock fields at their defaults.
        var currentAlert = await AlertsService.GetAlert(AlertId);

        int lockedByValue = 1;

        // Both conditions must hold, so a lock value of 5 gives true, while 0, a negative number
        // or null gives false.
        isLocked = (currentAlert.IsLockedBy > 0 && currentAlert.IsLockedBy != null);
        // True only when the lock value is 1 or null and the alert is not yet reviewed. For
        // example, a lock value of 1 on an unreviewed alert gives true, but a lock value of 3
        // gives false.
        canUnlock = (currentAlert.IsLockedBy == lockedByValue || currentAlert.IsLockedBy == null) && currentAlert.IsReviewed == false;
        lockedByUser = currentAlert.IsLockedByUser;
        

        await base.OnInitializedAsync();
    }

    public async Task ConfirmSubmit()
    {
        // Confirm returns a nullable bool, so closing the dialog without choosing yields null and
        // is treated the same as Cancel.
        if (await DialogService.Confirm(message: "Do you confirm all information was reviewed and production data was modified accordingly?", title: "Submit", new ConfirmOptions() { OkButtonText = "Submit", CancelButtonText = "Cancel" }) == true)
        {
            int mockCreatorId = 1;
            var alertReview = new AlertReviewDTO
            {
                Id = AlertId,
                ReviewedBy = mockCreatorId
            };
                        
            // If this call throws, the navigation below does not run and the user stays on the
            // page.
            await AlertsService.UpdateReview(alertReview);

            // Navigates inside the app without a full page reload, adding a history entry so Back
            // returns here.
            NavigationManager.NavigateTo($"/alerts", forceLoad: false, replace: false);
         }
    }

    public async Task ConfirmLock()
    {
        // The prompt is worded from the current local state, which assumes that state still
        // matches the server.
        var confirmMessage = (isLocked)
            ? "Do you want to unlock this content?"
            : "Do you want to lock this content?";

        if (await DialogService.Confirm(message: confirmMessage, title: "Confirm", new ConfirmOptions() { OkButtonText = "Yes", CancelButtonText = "No" }) == true)
        {
            int mockCreatorId = 1;
            var alertLock = new AlertLockDTO
            {
                Id = AlertId,
                IsLockedBy = mockCreatorId
            };

            // The same request is sent for both lock and unlock; which one happens depends on how
            // the service handles it.
            await AlertsService.UpdateLock(alertLock);

            // Runs only after UpdateLock returns without an exception, so a failed call leaves the
            // local state unchanged.
            isLocked = (!isLocked);
            
            lockedByUser = isLocked ? "Me" : String.Empty;
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals for each position in the tree, so Blazor's diff can
    /// match elements across renders. They must stay unique and stable when the markup is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenBreadCrumb>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(crumbs =>
        {
            crumbs.OpenComponent<RadzenBreadCrumbItem>(2);
            crumbs.AddComponentParameter(3, "Path", "/");
            crumbs.AddComponentParameter(4, "Text", "Home");
            crumbs.CloseComponent();
            crumbs.AddMarkupContent(5, "\r\n    ");
            crumbs.OpenComponent<RadzenBreadCrumbItem>(6);
            crumbs.AddComponentParameter(7, "Path", "/alerts");
            crumbs.AddComponentParameter(8, "onclick", "");
            crumbs.AddComponentParameter(9, "Text", "Alert Queue");
            crumbs.CloseComponent();
            crumbs.AddMarkupContent(10, "\r\n    ");
            crumbs.OpenComponent<RadzenBreadCrumbItem>(11);
            crumbs.AddComponentParameter(12, "Text", "Alert Review");
            crumbs.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\r\n\r\n");

        builder.OpenComponent<RadzenText>(14);
        builder.AddComponentParameter(15, "TextStyle", TextStyle.H6);
        builder.AddComponentParameter(16, "TagName", TagName.H2);
        builder.AddComponentParameter(17, "class", "my-4");
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(title => title.AddContent(19, "Alert Review")));
        builder.CloseComponent();
        builder.AddMarkupContent(20, "\r\n\r\n");

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "m-2 p-2 rz-text-align-right review-controls");
        builder.OpenComponent<RadzenButton>(23);
        builder.AddComponentParameter(24, "Text", "Submit");
        builder.AddComponentParameter(25, "Style", "margin: 12px");
        builder.AddComponentParameter(26, "ButtonStyle", ButtonStyle.Secondary);
        // Passing this as the receiver makes the page re-render after ConfirmSubmit finishes.
        builder.AddComponentParameter(27, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmSubmit));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(28, "\r\n\r\n\r\n");

        // The alert details are delegated entirely to this component, keyed only by the alert id.
        // The content ids from the route are not passed to it.
        builder.OpenComponent<AlertDetails>(29);
        builder.AddComponentParameter(30, "AlertId", AlertId);
        builder.CloseComponent();
        builder.AddMarkupContent(31, "\r\n\r\n");

        builder.AddMarkupContent(32, ReviewStyles);
    }
}
