/*
 * A Blazor page at /users, open to users in either of two roles, loads all users once during
 * initialization and lists them in a Radzen grid with filtering, sorting, column resizing and
 * paging at 20 rows. Until that load finishes, a loading paragraph is shown instead of the grid.
 * Message text is rendered first, above either one, and is filled by HandleResponse from a failed
 * ApiResponse.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using ControlledGoods.App.ViewModels;
using ControlledGoods.App.Contracts;
using Radzen;
using Radzen.Blazor;
using ControlledGoods.App.Services.Base;

namespace ControlledGoods.App.Pages.Users;

[Authorize(Roles = "CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
[Route(template: "/users")]
public class Users : ComponentBase
{
    [Inject]
    public IUserDataService UserDataService { get; set; } = default!;
    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it stays unset until the grid first
    /// renders, which happens only once AllUsers is non-null.
    /// </summary>
    public RadzenDataGrid<UserViewModel> UsersGrid = default!;
    public ICollection<UserViewModel>? AllUsers { get; set; }
    public string? Message { get; set; }

    protected override async Task OnInitializedAsync()
    {
        AllUsers = await UserDataService.GetAllUsersAsync();
    }

    /// <summary>
    /// Only a failed response changes Message; a successful one leaves any earlier text. Validation
    /// errors are appended with no separator, e.g. "Save failed" and "Name required" give "Save
    /// failedName required".
    /// </summary>
    public void HandleResponse(ApiResponse<int> response)
    {
        if (!response.Success)
        {
            Message = response.Message;
            if (!String.IsNullOrEmpty(response.ValidationErrors))
            {
                Message += response.ValidationErrors;
            }
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddContent(0, Message);

        // Null means the load has not finished; an empty collection still renders the grid.
        if (AllUsers == null)
        {
            builder.AddMarkupContent(1, "<p><em>Loading...</em></p>");
            return;
        }

        builder.OpenComponent<RadzenDataGrid<UserViewModel>>(2);
        builder.AddAttribute(3, "AllowFiltering", true);
        builder.AddAttribute(4, "AllowColumnResize", true);
        builder.AddAttribute(5, "AllowAlternatingRows", false);
        builder.AddAttribute(6, "FilterMode", FilterMode.SimpleWithMenu);
        builder.AddAttribute(7, "AllowSorting", true);
        builder.AddAttribute(8, "PageSize", 20);
        builder.AddAttribute(9, "AllowPaging", true);
        builder.AddAttribute(10, "PagerHorizontalAlign", HorizontalAlign.Left);
        builder.AddAttribute(11, "ShowPagingSummary", true);
        builder.AddAttribute(12, "Data", AllUsers);
        builder.AddAttribute(13, "ColumnWidth", "300px");
        // With Or, a row passes when any active column filter matches.
        builder.AddAttribute(14, "LogicalFilterOperator", LogicalFilterOperator.Or);
        // Each column takes four sequence numbers, so the starts step by 4 and the last column
        // uses 32 to 35, below the 40 used for the reference capture.
        builder.AddAttribute(15, "Columns", (RenderFragment)(columns =>
        {
            AddColumn(columns, 16, "UserId", "Id");
            AddColumn(columns, 20, "LastName", "Last Name");
            AddColumn(columns, 24, "FirstName", "First Name");
            AddColumn(columns, 28, "LoginName", "Login Name");
            AddColumn(columns, 32, "UserTypeName", "User Type");
        }));
        builder.AddComponentReferenceCapture(40, grid => UsersGrid = (RadzenDataGrid<UserViewModel>)grid);
        builder.CloseComponent();
    }

    /// <summary>
    /// Sets each column's own width of 160px rather than relying on the grid's ColumnWidth.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string property, string title)
    {
        builder.OpenComponent<RadzenDataGridColumn<UserViewModel>>(sequence);
        builder.AddAttribute(sequence + 1, "Property", property);
        builder.AddAttribute(sequence + 2, "Title", title);
        builder.AddAttribute(sequence + 3, "Width", "160px");
        builder.CloseComponent();
    }
}
