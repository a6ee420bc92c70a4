/*
 * Shows a paged, sortable grid of goods with a filter panel, and builds the whole UI through a
 * RenderTreeBuilder instead of markup. The filter controls bind both ways into one SelectedFilters
 * instance. When the grid raises LoadData, GridLoadData reads that instance and asks the goods
 * data service for one page of rows plus the total count. Before going to the add, edit or view
 * pages, or opening the root-good dialog, the filters and a one-based page number are saved to the
 * search service. OnInitializedAsync reads them back to restore the filters. ResetClick replaces
 * the selection, clears the grid state and clears the saved parameters.
 */
using System.Linq.Expressions;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;

namespace ControlledGoods.App.Pages.Goods;

/// <summary>
/// A user in any one of the comma-separated roles can open the page.
/// </summary>
[Authorize(Roles = "CTRLGOODS_DATAENTRY_PERM,CTRLGOODS_READONLY_PERM,CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_AUDITOR_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
[Route("/goods")]
public class Goods : ComponentBase
{
    /// <summary>
    /// This holds the filter state shared by the bound controls, GridLoadData and
    /// SetGoodSearchParameters. ResetClick swaps in a new instance, and the binding lambdas read
    /// the field through this on each call, so they follow the replacement.
    /// </summary>
    public SelectedFilters Selection = new();

    /// <summary>
    /// Used only to go to the relative add, edit and view routes after the search state has been
    /// saved.
    /// </summary>
    [Inject]
    private NavigationManager UriHelper { get; set; } = null!;

    [Inject]
    private IGoodDataService GoodsDataService { get; set; } = null!;

    /// <summary>
    /// The value passed in by a parent is overwritten in OnInitializedAsync with the active,
    /// non-deleted regulations that feed the regulation dropdown.
    /// </summary>
    [Parameter, EditorRequired]
    public ICollection<RegulationNamesViewModel> Regulations { get; set; } = null!;

    [Inject]
    private IRegulationDataService RegulationDataService { get; set; } = null!;

    [Inject]
    private IGoodSearchService GoodSearchService { get; set; } = null!;

    [Inject]
    private IJSRuntime JSRuntime { get; set; } = null!;

    [Inject]
    private DialogService DialogService { get; set; } = null!;

    /// <summary>
    /// These are the sizes offered in the pager. The starting size is the PageSize of 10 set in
    /// BuildGrid.
    /// </summary>
    private static readonly IEnumerable<int> PageSizeOptions = [10, 25, 50, 100];

    /// <summary>
    /// Each Value is a column key that the data service receives in a comma-joined string, and the
    /// Text is the label shown in the multi-select. A new SelectedFilters starts with all four
    /// Values selected.
    /// </summary>
    private static readonly List<TextValue<string>> FilterSearchColumns = new()
    {
        new TextValue<string> { Text = "Good Alias", Value = "GoodAlias" },
        new TextValue<string> { Text = "Good Identifier", Value = "GoodIdentifier" },
        new TextValue<string> { Text = "Good Keyword", Value = "GoodKeyword" },
        new TextValue<string> { Text = "Good Text", Value = "GoodText" }
    };

    /// <summary>
    /// These are the dropdown choices for the status filter. GetDeletionStatus turns the chosen
    /// value into the nullable flag the service takes.
    /// </summary>
    private static readonly List<TextValue<DeletionStatusEnum>> DeletionFilterStatus = new()
    {
        new TextValue<DeletionStatusEnum> { Text = "All", Value = DeletionStatusEnum.All },
        new TextValue<DeletionStatusEnum> { Text = "Deleted", Value = DeletionStatusEnum.Deleted },
        new TextValue<DeletionStatusEnum> { Text = "Not Deleted", Value = DeletionStatusEnum.NotDeleted }
    };

    /// <summary>
    /// The reference capture in BuildGrid sets this on each render, so it stays null until the
    /// first render. OnInitializedAsync checks for null, while the click handlers only run after
    /// the grid exists.
    /// </summary>
    private RadzenDataGrid<GoodGridViewModel> Grid { get; set; } = null!;

    /// <summary>
    /// Holds the rows of the current page only. It stays null until the first load finishes.
    /// </summary>
    private ICollection<GoodGridViewModel>? GridGoodsData { get; set; }

    private bool IsGridLoading { get; set; }

    /// <summary>
    /// Total number of matching rows, passed to the grid as Count so the pager can work out the
    /// number of pages without holding every row.
    /// </summary>
    private int GridCount { get; set; }

    /// <summary>
    /// The page number has two bases. The click handlers set it one-based before saving, for
    /// example grid page index 2 is saved as 3. OnInitializedAsync sets it back to zero-based, 3 -
    /// 1 = 2, to compute Skip = 10 * 2 = 20 with a page size of 10.
    /// </summary>
    private int CurrentPageNumber { get; set; }

    /// <summary>
    /// Maps the status choice to a three-state filter: null means no status filter, true means only
    /// deleted goods, and false means only goods that are not deleted. Values outside the enum also
    /// give null.
    /// </summary>
    private bool? GetDeletionStatus()
    {
        return Selection.SelectedDeletionStatus switch
        {
            DeletionStatusEnum.All => null,
            DeletionStatusEnum.Deleted => true,
            DeletionStatusEnum.NotDeleted => false,
            _ => null,
        };
    }

    /// <summary>
    /// The grid calls this through LoadData whenever it pages, sorts or runs FirstPage(true), and
    /// OnInitializedAsync also calls it directly. It reads the current Selection each time, so a
    /// new search takes effect on the next load.
    /// </summary>
    public async Task GridLoadData(LoadDataArgs args)
    {
        IsGridLoading = true;
        // Yielding makes the method return an unfinished task, so the component can render with
        // IsGridLoading true before the data call starts.
        await Task.Yield();

        // With no sort chosen in the grid, rows are ordered by GoodTextReference ascending. This
        // also applies after ResetClick clears the grid's sort.
        if (string.IsNullOrEmpty(args.OrderBy))
        {
            args.OrderBy = "GoodTextReference ASC";
        }

        (GridGoodsData, GridCount) = await GoodsDataService
            .GetGoodsAsync(Selection.RegulationId, Selection.SearchFor, Selection.SearchColumnsString,
                GetDeletionStatus(), args.OrderBy, args.Top, args.Skip);

        // Cleared only after the page rows and the count have both been assigned from the service
        // result.
        IsGridLoading = false;
    }

    /// <summary>
    /// Regulations load first so the dropdown has data. Any saved search state then overwrites the
    /// defaults in Selection before the grid is loaded.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        Regulations = await RegulationDataService.GetActiveNonDeletedRegulations();

        // A null result, meaning nothing was saved, keeps the defaults of the SelectedFilters
        // instance.
        var searchParameters = GoodSearchService?.GetSearchParameters();
        if (searchParameters is not null)
        {
            Selection.RegulationId = searchParameters.RegulationId;
            Selection.SearchFor = (searchParameters.SearchFor ?? string.Empty);
            // An empty saved column list is treated as all four search columns, so the restored
            // selection always has at least one column checked.
            if (searchParameters.SearchColumns.Count == 0)
            {
                Selection.SearchColumns = FilterSearchColumns.Select(x => x.Value).ToList();
            }
            else
            {
                Selection.SearchColumns = searchParameters.SearchColumns;
            }

            Selection.SelectedDeletionStatus = searchParameters.SelectedDeletionStatus;
        }

        // The grid reference only exists after a render, so this block runs only if Grid has
        // already been captured.
        if (Grid != null)
        {
            // This first load uses the grid's page size and sets no Skip.
            await GridLoadData(new LoadDataArgs
            {
                Top = Grid.PageSize
            });

            // When searchParameters is null, the comparison with 0 is false. A saved one-based
            // page of 3 becomes grid index 2.
            if (searchParameters?.PageNumber > 0)
            {
                Grid.CurrentPage = searchParameters!.PageNumber - 1;
                CurrentPageNumber = searchParameters.PageNumber - 1;
            }

            // Reloads at the restored page: with a page size of 25 and index 2, Skip is 50.
            await GridLoadData(new LoadDataArgs
            {
                Top = Grid.PageSize,
                Skip = Grid.PageSize * CurrentPageNumber
            });
        }
    }

    /// <summary>
    /// Saves the current page as one-based, for example index 0 becomes 1, together with the
    /// filters. This lets the list come back to the same place after the child-good page.
    /// </summary>
    private void CallAddGood(int parentGoodId)
    {
        CurrentPageNumber = Grid.CurrentPage + 1;
        SetGoodSearchParameters();
        UriHelper.NavigateTo($"addchildgood/{parentGoodId}");
    }

    /// <summary>
    /// Same save-then-navigate order as CallAddGood. The state must be saved before NavigateTo,
    /// because the component is left behind after navigation.
    /// </summary>
    private void CallEditGood(int goodId)
    {
        CurrentPageNumber = Grid.CurrentPage + 1;
        SetGoodSearchParameters();
        UriHelper.NavigateTo($"editgood/{goodId}");
    }
    
    /// <summary>
    /// Saves the state, then opens the read-only view of the good.
    /// </summary>
    private void CallViewGood(int goodId)
    {
        CurrentPageNumber = Grid.CurrentPage + 1;
        SetGoodSearchParameters();
        UriHelper.NavigateTo($"viewgood/{goodId}");
    }

    /// <summary>
    /// Saves the state first, then opens RegulationPopup with the selected regulation id. That id
    /// is the short default of 0 when no regulation has been picked.
    /// </summary>
    private async Task OnAddRootGoodClick()
    {
        CurrentPageNumber = Grid.CurrentPage + 1;
        SetGoodSearchParameters();
        await DialogService.OpenAsync<RegulationPopup>(string.Empty, new Dictionary<string, object>
        {
            { "RegulationId", Selection.RegulationId }
        }, new DialogOptions { Width = "530px", Height = "350px", Resizable = true, Draggable = true });
    }

    /// <summary>
    /// Saves the filters as the new search state, then forces the grid back to the first page with
    /// a reload. That reload calls GridLoadData with the new Selection.
    /// </summary>
    private async Task SearchClick()
    {
        SetGoodSearchParameters();

        await Grid.FirstPage(true);
    }

    /// <summary>
    /// The page number is saved as it stands. The click handlers set it one-based just before they
    /// call this.
    /// </summary>
    private void SetGoodSearchParameters()
    {
        GoodSearchService?.SetSearchParameters(Selection.RegulationId, Selection.SearchFor,
            Selection.SearchColumns, Selection.SelectedDeletionStatus, CurrentPageNumber);
    }

    /// <summary>
    /// A new SelectedFilters brings back the defaults: regulation 0, empty search text, all four
    /// columns and the All status.
    /// </summary>
    private async Task ResetClick()
    {
        Selection = new();

        // Clears the grid's own sort and filter state. With no sort left, GridLoadData falls back
        // to GoodTextReference ascending.
        Grid.Reset();
        await Grid.FirstPage(true);

        // Cleared after the reload, so a later visit starts from the defaults.
        GoodSearchService?.ResetParameters();
    }

    /// <summary>
    /// Sequence numbers are fixed literals tied to each source position so the renderer can match
    /// frames between renders. Keep them constant, and do not compute them or reuse one for a
    /// different frame in the same builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container");
        builder.AddAttribute(2, "style", "max-width: 100%;");
        builder.OpenComponent<RadzenPanel>(3);
        builder.AddComponentParameter(4, "class", "rz-background-color-info-lighter rz-color-on-info-lighter");
        // The method group is passed as the panel's ChildContent fragment.
        builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildFilterPanel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(97, "div");
        builder.AddAttribute(98, "class", "container text-left");
        // Scrolls sideways because the grid columns together are wider than the container.
        builder.AddAttribute(99, "style", "overflow-x:scroll; overflow-y:hidden; max-width: 100%;");
        builder.OpenComponent<RadzenRow>(100);
        builder.AddAttribute(101, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<RadzenColumn>(102);
            row.AddComponentParameter(103, "id", "goodGridColumn");
            row.AddComponentParameter(104, "SizeXS", 12);
            row.AddAttribute(105, "ChildContent", (RenderFragment)BuildGrid);
            row.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Builds four rows: a regulation label, then the regulation dropdown beside the search box,
    /// then the Status and Search By labels, then the status and column dropdowns with the Search
    /// and Reset buttons.
    /// </summary>
    private void BuildFilterPanel(RenderTreeBuilder panel)
    {
        panel.OpenComponent<RadzenRow>(6);
        panel.AddAttribute(7, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<RadzenColumn>(8);
            row.AddAttribute(9, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenLabel>(10);
                column.AddComponentParameter(11, "Text", "Regulation Name:");
                column.CloseComponent();
            }));
            row.CloseComponent();
        }));
        panel.CloseComponent();

        panel.OpenComponent<RadzenRow>(13);
        panel.AddAttribute(14, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<RadzenColumn>(15);
            row.AddAttribute(16, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenDropDown<short>>(17);
                // The dropdown reads RegulationId and Name from each regulation by property name,
                // so those names must match the view model.
                column.AddComponentParameter(18, "Data", Regulations);
                column.AddComponentParameter(19, "ValueProperty", "RegulationId");
                column.AddComponentParameter(20, "TextProperty", "Name");
                column.AddComponentParameter(21, "class", "w-100");
                column.AddComponentParameter(22, "AllowClear", true);
                column.AddComponentParameter(23, "Placeholder", "Select Regulation");
                column.AddComponentParameter(24, "FilterOperator", StringFilterOperator.Contains);
                column.AddComponentParameter(25, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
                column.AddComponentParameter(26, "AllowFiltering", true);
                column.AddComponentParameter(27, "Name", "RegulationDropdown");
                column.AddComponentParameter(28, "Value", Selection.RegulationId);
                // Each ValueChanged callback only updates Selection. The grid does not reload
                // until Search or Reset is clicked.
                column.AddComponentParameter(29, "ValueChanged",
                    EventCallback.Factory.Create<short>(this, value => { Selection.RegulationId = value; }));
                // Each ValueExpression identifies the bound property for Radzen, in the same way
                // @bind-Value supplies it in markup.
                column.AddComponentParameter(30, "ValueExpression",
                    (Expression<Func<short>>)(() => Selection.RegulationId));
                column.CloseComponent();
            }));
            row.CloseComponent();

            row.OpenComponent<RadzenColumn>(32);
            row.AddAttribute(33, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenTextBox>(34);
                column.AddComponentParameter(35, "Placeholder", "e.g. Good Text, Good Keywords, Good Identifiers, or Good Aliases");
                column.AddComponentParameter(36, "class", "w-100");
                column.AddComponentParameter(37, "Value", Selection.SearchFor);
                column.AddComponentParameter(38, "ValueChanged",
                    EventCallback.Factory.Create<string>(this, value => { Selection.SearchFor = value; }));
                column.AddComponentParameter(39, "ValueExpression",
                    (Expression<Func<string>>)(() => Selection.SearchFor));
                column.CloseComponent();
            }));
            row.CloseComponent();
        }));
        panel.CloseComponent();

        panel.OpenComponent<RadzenRow>(41);
        panel.AddComponentParameter(42, "class", "rz-text-align-Left");
        panel.AddAttribute(43, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<RadzenColumn>(44);
            row.AddAttribute(45, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenLabel>(46);
                column.AddComponentParameter(47, "Text", "Status");
                column.CloseComponent();
            }));
            row.CloseComponent();

            row.OpenComponent<RadzenColumn>(49);
            row.AddAttribute(50, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenLabel>(51);
                column.AddComponentParameter(52, "Text", "Search By");
                column.CloseComponent();
            }));
            row.CloseComponent();

            // This empty column keeps the label row's column layout close to the control row below
            // it.
            row.OpenComponent<RadzenColumn>(54);
            row.CloseComponent();
        }));
        panel.CloseComponent();

        panel.OpenComponent<RadzenRow>(56);
        panel.AddAttribute(57, "ChildContent", (RenderFragment)(row =>
        {
            row.OpenComponent<RadzenColumn>(58);
            row.AddComponentParameter(59, "Style", "10px");
            row.AddComponentParameter(60, "class", "align-content-lg-center");
            row.AddAttribute(61, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenDropDown<DeletionStatusEnum>>(62);
                column.AddComponentParameter(63, "Data", DeletionFilterStatus);
                column.AddComponentParameter(64, "TextProperty", "Text");
                column.AddComponentParameter(65, "ValueProperty", "Value");
                column.AddComponentParameter(66, "Style", "width: 100%;");
                column.AddComponentParameter(67, "Value", Selection.SelectedDeletionStatus);
                column.AddComponentParameter(68, "ValueChanged",
                    EventCallback.Factory.Create<DeletionStatusEnum>(this, value => { Selection.SelectedDeletionStatus = value; }));
                column.AddComponentParameter(69, "ValueExpression",
                    (Expression<Func<DeletionStatusEnum>>)(() => Selection.SelectedDeletionStatus));
                column.CloseComponent();
            }));
            row.CloseComponent();

            row.OpenComponent<RadzenColumn>(71);
            row.AddAttribute(72, "ChildContent", (RenderFragment)(column =>
            {
                // A multi-select whose value is the list of chosen column keys. Unchecking every
                // key leaves an empty list, which SearchColumnsString joins to an empty string.
                column.OpenComponent<RadzenDropDown<List<string>>>(73);
                column.AddComponentParameter(74, "Multiple", true);
                column.AddComponentParameter(75, "AllowSelectAll", false);
                column.AddComponentParameter(76, "width", "120px");
                column.AddComponentParameter(77, "Data", FilterSearchColumns);
                column.AddComponentParameter(78, "TextProperty", "Text");
                column.AddComponentParameter(79, "ValueProperty", "Value");
                column.AddComponentParameter(80, "Style", "width: 100%;");
                column.AddComponentParameter(81, "Value", Selection.SearchColumns);
                column.AddComponentParameter(82, "ValueChanged",
                    EventCallback.Factory.Create<List<string>>(this, value => { Selection.SearchColumns = value; }));
                column.AddComponentParameter(83, "ValueExpression",
                    (Expression<Func<List<string>>>)(() => Selection.SearchColumns));
                column.CloseComponent();
            }));
            row.CloseComponent();

            row.OpenComponent<RadzenColumn>(85);
            row.AddAttribute(86, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenButton>(87);
                column.AddComponentParameter(88, "Text", "Search");
                // Search and Reset are wired as mouse-click callbacks bound to this component, so
                // the component re-renders after each handler.
                column.AddComponentParameter(89, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SearchClick));
                column.CloseComponent();
            }));
            row.CloseComponent();

            row.OpenComponent<RadzenColumn>(91);
            row.AddAttribute(92, "ChildContent", (RenderFragment)(column =>
            {
                column.OpenComponent<RadzenButton>(93);
                column.AddComponentParameter(94, "Text", "Reset");
                column.AddComponentParameter(95, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ResetClick));
                column.CloseComponent();
            }));
            row.CloseComponent();
        }));
        panel.CloseComponent();
    }

    /// <summary>
    /// Configures the grid for server-side loading: Data holds only the current page, Count holds
    /// the total, and LoadData fetches each page through GridLoadData.
    /// </summary>
    private void BuildGrid(RenderTreeBuilder column)
    {
        column.OpenComponent<RadzenDataGrid<GoodGridViewModel>>(106);
        column.AddComponentParameter(107, "width", "80%");
        column.AddComponentParameter(108, "Count", GridCount);
        column.AddComponentParameter(109, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, GridLoadData));
        column.AddComponentParameter(110, "IsLoading", IsGridLoading);
        column.AddComponentParameter(111, "AllowFiltering", false);
        column.AddComponentParameter(112, "AllowColumnResize", true);
        column.AddComponentParameter(113, "AllowAlternatingRows", false);
        column.AddComponentParameter(114, "FilterMode", FilterMode.SimpleWithMenu);
        column.AddComponentParameter(115, "AllowSorting", true);
        // This starting page size is what OnInitializedAsync reads from Grid.PageSize when it
        // computes Skip.
        column.AddComponentParameter(116, "PageSize", 10);
        column.AddComponentParameter(117, "AllowPaging", true);
        column.AddComponentParameter(118, "PagerHorizontalAlign", HorizontalAlign.Left);
        column.AddComponentParameter(119, "ShowPagingSummary", true);
        column.AddComponentParameter(120, "Data", GridGoodsData);
        column.AddComponentParameter(121, "ColumnWidth", "300px");
        column.AddComponentParameter(122, "class", "grid");
        column.AddComponentParameter(123, "PageSizeOptions", PageSizeOptions);
        column.AddComponentParameter(124, "AllowColumnPicking", true);
        // The header button adds a root good through the regulation dialog, not through a route.
        column.AddAttribute(125, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenComponent<RadzenButton>(126);
            header.AddComponentParameter(127, "Text", "+Add Good");
            header.AddComponentParameter(128, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddRootGoodClick));
            header.CloseComponent();
        }));
        column.AddAttribute(129, "Columns", (RenderFragment)BuildGridColumns);
        // Captures the grid instance after each render so the handlers and OnInitializedAsync can
        // call FirstPage, Reset and CurrentPage on it.
        column.AddComponentReferenceCapture(196, value => Grid = (RadzenDataGrid<GoodGridViewModel>)value);
        column.CloseComponent();
    }

    /// <summary>
    /// Each Property string must name a GoodGridViewModel property. Sorting on a column sends that
    /// name in args.OrderBy to the data service.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(130);
        columns.AddComponentParameter(131, "Title", "Action");
        columns.AddComponentParameter(132, "Width", "140px");
        // For locked goods, two disabled lock buttons take the place of add and edit, which keeps
        // the cell the same width. The view button appears for every row.
        columns.AddAttribute(133, "Template", (RenderFragment<GoodGridViewModel>)(good => cell =>
        {
            if (!good.IsLocked)
            {
                cell.OpenComponent<RadzenButton>(134);
                cell.AddComponentParameter(135, "Icon", "add");
                // Each button's lambda captures its own row's GoodId, so the click acts on that
                // row.
                cell.AddComponentParameter(136, "Click",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => CallAddGood(good.GoodId)));
                cell.CloseComponent();

                cell.OpenComponent<RadzenButton>(138);
                cell.AddComponentParameter(139, "Icon", "edit");
                cell.AddComponentParameter(140, "Click",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => CallEditGood(good.GoodId)));
                cell.CloseComponent();
            }
            else
            {
                cell.OpenComponent<RadzenButton>(141);
                cell.AddComponentParameter(142, "Icon", "lock");
                cell.AddComponentParameter(143, "Disabled", true);
                cell.CloseComponent();

                cell.OpenComponent<RadzenButton>(145);
                cell.AddComponentParameter(146, "Icon", "lock");
                cell.AddComponentParameter(147, "Disabled", true);
                cell.CloseComponent();
            }

            cell.OpenComponent<RadzenButton>(148);
            cell.AddComponentParameter(149, "Icon", "visibility");
            cell.AddComponentParameter(150, "Click",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => CallViewGood(good.GoodId)));
            cell.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(152);
        columns.AddComponentParameter(153, "Property", "GoodId");
        columns.AddComponentParameter(154, "Title", "Good ID");
        columns.AddComponentParameter(155, "Width", "100px");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(157);
        columns.AddComponentParameter(158, "Property", "GoodTextReference");
        columns.AddComponentParameter(159, "Title", "Good Text Ref");
        columns.AddComponentParameter(160, "Width", "130px");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(162);
        columns.AddComponentParameter(163, "Property", "GoodText");
        columns.AddComponentParameter(164, "Title", "Good Text");
        columns.AddComponentParameter(165, "Width", "800px");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(167);
        columns.AddComponentParameter(168, "Property", "RegulationName");
        columns.AddComponentParameter(169, "Width", "320px");
        columns.AddComponentParameter(170, "Title", "Regulation");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(172);
        columns.AddComponentParameter(173, "Property", "IsDeleted");
        columns.AddComponentParameter(174, "Title", "Status");
        columns.AddComponentParameter(175, "Width", "120px");
        // The status cell shows "Deleted" for deleted goods and is blank otherwise.
        columns.AddAttribute(176, "Template", (RenderFragment<GoodGridViewModel>)(data => cell =>
        {
            cell.AddContent(177, data.IsDeleted ? "Deleted" : string.Empty);
        }));
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(179);
        // Sorting is turned off for the identifiers column, so its name never appears in OrderBy.
        columns.AddComponentParameter(180, "Sortable", false);
        columns.AddComponentParameter(181, "Property", "GoodIdentifierCodes");
        columns.AddComponentParameter(182, "Title", "Identifiers");
        columns.AddComponentParameter(183, "Width", "200px");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(185);
        // Created uses the local-time property, while Updated below uses the UTC property. Both
        // are shown in the same format with no conversion here.
        columns.AddComponentParameter(186, "Property", "CreatedDateLocalTime");
        columns.AddComponentParameter(187, "Title", "Date Created");
        columns.AddComponentParameter(188, "FormatString", "{0:MM/dd/yyyy HH:mm}");
        columns.AddComponentParameter(189, "Width", "150px");
        columns.CloseComponent();

        columns.OpenComponent<RadzenDataGridColumn<GoodGridViewModel>>(191);
        columns.AddComponentParameter(192, "Property", "LastUpdatedUtc");
        columns.AddComponentParameter(193, "Title", "Date Updated");
        columns.AddComponentParameter(194, "FormatString", "{0:MM/dd/yyyy HH:mm}");
        columns.AddComponentParameter(195, "Width", "150px");
        columns.CloseComponent();
    }

    /// <summary>
    /// The order of the members does not matter, because GetDeletionStatus maps each member by name
    /// to null, true or false.
    /// </summary>
    public enum DeletionStatusEnum
    {
        All,
        Deleted,
        NotDeleted
    }

    public class SelectedFilters
    {
        public short RegulationId { get; set; }

        public int PageNumber { get; set; }

        /// <summary>
        /// Joins the selected keys with commas for the data service, for example GoodAlias and
        /// GoodText become "GoodAlias,GoodText".
        /// </summary>
        public string SearchColumnsString => string.Join(",", SearchColumns);

        public DeletionStatusEnum SelectedDeletionStatus { get; set; }

        /// <summary>
        /// Each instance gets its own new list of all four keys, so editing the selection never
        /// changes the static option list.
        /// </summary>
        public List<string> SearchColumns { get; set; }
            = FilterSearchColumns.Select(x => x.Value).ToList();

        public string SearchFor { get; set; } = string.Empty;
    }

    /// <summary>
    /// Dropdowns bind to these objects through the names "Text" and "Value" given as TextProperty
    /// and ValueProperty. Renaming either property breaks those bindings.
    /// </summary>
    private class TextValue<TValue>
    {
        public required string Text { get; set; }

        public required TValue Value { get; set; }
    }
}
