/*
 * Shows audits in a Radzen data grid that pages, sorts and filters through a data service, and is
 * open only to users in the listed roles. On initialization it fetches every audit once with no
 * filter, order, skip or take, just to build the distinct researcher and auditor lists for the
 * filter dropdowns. The grid then calls LoadGridData whenever it needs a page, passing its sort
 * and paging state; the result fills the shared _audits and _totalAuditCount fields that the next
 * render binds to. Filter selections live in fields that are bound two-way to each column's filter
 * editor and also supply the columns' FilterValue. ClearFilters puts those fields back to their
 * starting values, resets the captured dropdowns and reruns initialization to rebuild the lists
 * and reload the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.DataUtils;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace ControlledGoods.App.Pages.Audits
{
    /// <summary>
    /// A comma-separated Roles list admits a user who is in any one of the four roles, not only a
    /// user who is in all of them.
    /// </summary>
    [Authorize(Roles =
        "CTRLGOODS_DATAENTRY_PERM," +
        "CTRLGOODS_READONLY_PERM," +
        "CTRLGOODS_AUDITOR_PERM," +
        "CTRLGOODS_BIZOPSANALYST_PERM")]
    [Route("/audits")]
    public class Audits : ComponentBase
    {
        /// <summary>
        /// Injected by the framework, and checked for null before each use, so a missing service
        /// leaves the grid empty instead of throwing.
        /// </summary>
        [Inject] private IAuditDataService AuditDataService { get; set; }

        /// <summary>
        /// Used only by the row Review button, to move to a single audit's page.
        /// </summary>
        [Inject] private NavigationManager UriHelper { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the grid has
        /// rendered once.
        /// </summary>
        public RadzenDataGrid<AuditViewModel> Grid;

        /// <summary>
        /// Choices the pager offers for rows per page.
        /// </summary>
        private static readonly IEnumerable<int> PageSizeOptions = new int[] { 10, 25, 50, 100 };

        /// <summary>
        /// Audit id filter, written by the numeric filter editor and passed to the column as its
        /// FilterValue; null means no id filter.
        /// </summary>
        public int? AuditId;

        public DateTime? LastUpdatedDate;

        public DateTime? WorkedDate;

        /// <summary>
        /// Distinct non-blank researcher names, rebuilt by OnInitializedAsync; null until the first
        /// fetch returns, so the dropdown has no data before then.
        /// </summary>
        private List<string> _researchers;

        private List<string> _auditors;

        /// <summary>
        /// Null until a selection is made, and set to an empty array by ClearFilters.
        /// </summary>
        public IEnumerable<string> SelectedResearcher;

        public IEnumerable<string> SelectedAuditor;

        public IEnumerable<string> SelectedAuditItemTypes;

        /// <summary>
        /// Starts the status filter on the four open states, so closed audits are hidden at first.
        /// These strings must match entries in _auditStatusTypes and the list that ClearFilters
        /// restores.
        /// </summary>
        public IEnumerable<string> SelectedAuditStatusTypes = new string[] 
        { "Open - Initial Audit Review"
        , "Open - Pending Researcher Review"
        , "Open - Final Audit Review"
        , "Open - Escalation"};

        /// <summary>
        /// These three references are captured when the filter dropdowns render, and ClearFilters
        /// resets them. The status dropdown has no captured reference.
        /// </summary>
        private RadzenDropDown<IEnumerable<string>> _auditorDropDown;

        private RadzenDropDown<IEnumerable<string>> _researcherDropDown;

        private RadzenDropDown<IEnumerable<string>> _auditItemTypeDropDown;

        /// <summary>
        /// Only the current page of rows, as returned by the last LoadGridData call.
        /// </summary>
        private List<AuditViewModel> _audits;

        /// <summary>
        /// Row count across all pages, which the pager uses to work out how many pages exist.
        /// </summary>
        private int _totalAuditCount;

        /// <summary>
        /// Fixed choices for the audit item type filter.
        /// </summary>
        private readonly List<string> _auditItemTypes = new()
        {
            "Good",
            "Good Deletion",
            "Alert Submission"
        };

        /// <summary>
        /// Every status a user can pick. The first four are the open states that are selected by
        /// default.
        /// </summary>
        private readonly List<string> _auditStatusTypes = new()
        {
            "Open - Initial Audit Review"
            , "Open - Pending Researcher Review"
            , "Open - Final Audit Review"
            , "Open - Escalation"
            ,"Closed - No Corrections Required"
            ,"Closed - Corrections Completed"
        };

        /// <summary>
        /// Fetches the full audit list only to collect filter choices; the rows the grid shows come
        /// from LoadGridData. ClearFilters also runs it again.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (AuditDataService != null)
            {
                // All four arguments are null, so this request is not tied to the grid's current
                // filter, sort or page.
                var auditViewModels = (await
                    AuditDataService.GetAuditsAsync(filter: null,
                                                    order: null,
                                                    skip: null,
                                                    take: null)).Audits;

                // When the service returns no list, the researcher and auditor lists keep their
                // earlier values (null on first load).
                if (auditViewModels != null)
                {
                    // Drops null or empty names and collapses repeats; for example the names A,
                    // "", A, B give the list A, B.
                    _researchers = auditViewModels
                                    .Where(x => !String.IsNullOrEmpty(x.Researcher))
                                    .Select(x => x.Researcher)
                                    .Distinct()
                                    .ToList();


                    // Built the same way as the researcher list, from the Auditor property.
                    _auditors = auditViewModels
                                 .Where(x => !String.IsNullOrEmpty(x.Auditor))
                                 .Select(x => x.Auditor)
                                 .Distinct()
                                 .ToList();
                }
            }

            // Grid is still null during the first initialization, so nothing reloads then; when
            // called from ClearFilters, the grid exists and this makes it request data again
            // through LoadData.
            Grid?.Reload();
        }

        /// <summary>
        /// The grid's LoadData callback. args carries its sort expression and paging window; for
        /// example, page 3 at 20 rows gives Skip 40 and Top 20. Grid is used without a null check
        /// because only the rendered grid calls this method.
        /// </summary>
        private async Task LoadGridData(LoadDataArgs args)
        {
            if (AuditDataService != null)
            {
                // The filter is taken from the grid's own column filters, not read from the
                // selection fields, so a field change only counts once the grid holds it.
                var auditGridVM = await AuditDataService.GetAuditsAsync(
                    Grid.FilterWithoutEmptySelections(), args.OrderBy, args.Skip, args.Top);

                // Both fields are replaced together so the shown rows and the pager's total come
                // from the same response.
                _audits = auditGridVM.Audits;
                _totalAuditCount = auditGridVM.TotalCount;
            }
        }

        /// <summary>
        /// Wired to the Clear Filter button and not awaited by its caller, so any exception thrown
        /// after the first await is not seen by the click handler.
        /// </summary>
        public async void ClearFilters()
        {
            SelectedResearcher = Array.Empty<string>();
            SelectedAuditor = Array.Empty<string>();
            SelectedAuditItemTypes = Array.Empty<string>();
            // Restores the same four open states as the field initializer, so clearing does not
            // also show closed audits.
            SelectedAuditStatusTypes = new string[] 
                { "Open - Initial Audit Review"
                , "Open - Pending Researcher Review"
                , "Open - Final Audit Review"
                , "Open - Escalation" };
            // Null date and id values turn off those filters.
            LastUpdatedDate = default(DateTime?);
            WorkedDate = default(DateTime?);
            AuditId= default(int?);
            // Each dropdown is reset only if its filter template has rendered and captured a
            // reference.
            if (_auditorDropDown != null) _auditorDropDown.Reset();
            if (_auditItemTypeDropDown != null) _auditItemTypeDropDown.Reset();
            if (_researcherDropDown != null) _researcherDropDown.Reset();
            // Rebuilds the researcher and auditor lists and, now that Grid is set, reloads the
            // grid with the cleared filters.
            await OnInitializedAsync();
        }

        /// <summary>
        /// Builds by hand the markup a .razor file would otherwise produce. The sequence numbers
        /// are fixed per call site because Blazor's diffing matches frames by them between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container text-left");
            builder.AddAttribute(2, "style", "overflow-x:scroll; overflow-y:hidden; max-width: 100%;");
            builder.OpenComponent<RadzenRow>(3);
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<RadzenColumn>(5);
                row.AddComponentParameter(6, "id", "goodGridColumn");
                row.AddComponentParameter(7, "SizeXS", 12);
                row.AddComponentParameter(8, "ChildContent", (RenderFragment)(cell =>
                {
                    cell.OpenComponent<RadzenDataGrid<AuditViewModel>>(9);
                    // Count and Data come from the fields that LoadGridData fills; the grid
                    // re-renders with them after the callback finishes.
                    cell.AddComponentParameter(10, "Count", _totalAuditCount);
                    cell.AddComponentParameter(11, "Data", _audits);
                    cell.AddComponentParameter(12, "AllowFiltering", true);
                    cell.AddComponentParameter(13, "AllowColumnResize", true);
                    cell.AddComponentParameter(14, "AllowAlternatingRows", false);
                    cell.AddComponentParameter(15, "FilterMode", FilterMode.Advanced);
                    cell.AddComponentParameter(16, "AllowSorting", true);
                    // The starting page size is set here, apart from the PageSizeOptions list that
                    // the pager shows.
                    cell.AddComponentParameter(17, "PageSize", 20);
                    cell.AddComponentParameter(18, "AllowPaging", true);
                    cell.AddComponentParameter(19, "PagerHorizontalAlign", HorizontalAlign.Left);
                    cell.AddComponentParameter(20, "ShowPagingSummary", true);
                    cell.AddComponentParameter(21, "PageSizeOptions", PageSizeOptions);
                    // Makes LoadGridData the grid's data source, so paging, sorting and filtering
                    // go back to the service instead of working on data held in memory.
                    cell.AddComponentParameter(22, "LoadData", EventCallback.Factory.Create<LoadDataArgs>(this, LoadGridData));
                    cell.AddComponentParameter(23, "Columns", (RenderFragment)BuildColumns);
                    // Stores the grid instance in Grid so that OnInitializedAsync and LoadGridData
                    // can reach it.
                    cell.AddComponentReferenceCapture(170, value => Grid = (RadzenDataGrid<AuditViewModel>)value);
                    cell.CloseComponent();
                }));
                row.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Each column binds to an AuditViewModel property by name, seeds its filter from a
        /// component field, and supplies a filter editor whose ValueChanged writes that same field.
        /// </summary>
        private void BuildColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(24);
            columns.AddComponentParameter(25, "Property", "AuditId");
            columns.AddComponentParameter(26, "Title", "Audit Id");
            columns.AddComponentParameter(27, "FilterValue", AuditId);
            columns.AddComponentParameter(28, "Width", "60px");
            // The column context the template receives is not used; the editor binds straight to
            // the AuditId field.
            columns.AddComponentParameter(29, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenNumeric<int?>>(30);
                filter.AddComponentParameter(31, "ShowUpDown", false);
                filter.AddComponentParameter(32, "Style", "width:100%");
                filter.AddComponentParameter(33, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Audit ID" } });
                filter.AddComponentParameter(34, "Placeholder", "ID");
                filter.AddComponentParameter(35, "Value", AuditId);
                // ValueChanged writes the new value into the field, and ValueExpression gives the
                // editor the binding target that two-way binding needs.
                filter.AddComponentParameter(36, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => AuditId = value));
                filter.AddComponentParameter(37, "ValueExpression", (Expression<Func<int?>>)(() => AuditId));
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(39);
            columns.AddComponentParameter(40, "Title", "Audit Item Type");
            columns.AddComponentParameter(41, "Property", "AuditItemType");
            // The filter value is a list of strings, so the column is given that type together
            // with the Contains operator and Or logic, letting a multi-select list act as one
            // filter.
            columns.AddComponentParameter(42, "Type", typeof(IEnumerable<string>));
            columns.AddComponentParameter(43, "Width", "90px");
            columns.AddComponentParameter(44, "FilterOperator", FilterOperator.Contains);
            columns.AddComponentParameter(45, "LogicalFilterOperator", LogicalFilterOperator.Or);
            columns.AddComponentParameter(46, "FilterValue", SelectedAuditItemTypes);
            columns.AddComponentParameter(47, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDropDown<IEnumerable<string>>>(48);
                filter.AddComponentParameter(49, "Style", "width:100%;");
                filter.AddComponentParameter(50, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by AuditItemType" } });
                // The choices are the fixed item type list, not values read from the data.
                filter.AddComponentParameter(51, "Data", _auditItemTypes);
                filter.AddComponentParameter(52, "AllowClear", true);
                filter.AddComponentParameter(53, "Multiple", true);
                filter.AddComponentParameter(54, "Placeholder", "ALL");
                filter.AddComponentParameter(55, "Value", SelectedAuditItemTypes);
                filter.AddComponentParameter(56, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => SelectedAuditItemTypes = value));
                filter.AddComponentParameter(57, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedAuditItemTypes));
                // Captured so that ClearFilters can call Reset on this dropdown.
                filter.AddComponentReferenceCapture(58, value => _auditItemTypeDropDown = (RadzenDropDown<IEnumerable<string>>)value);
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(60);
            columns.AddComponentParameter(61, "Property", "DispositionStatus");
            columns.AddComponentParameter(62, "Title", "Status");
            columns.AddComponentParameter(63, "FilterOperator", FilterOperator.Contains);
            columns.AddComponentParameter(64, "Type", typeof(IEnumerable<string>));
            columns.AddComponentParameter(65, "LogicalFilterOperator", LogicalFilterOperator.Or);
            columns.AddComponentParameter(66, "FilterValue", SelectedAuditStatusTypes);
            columns.AddComponentParameter(67, "Width", "180px");
            columns.AddComponentParameter(68, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDropDown<IEnumerable<string>>>(69);
                filter.AddComponentParameter(70, "Style", "width:100%;");
                filter.AddComponentParameter(71, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Status" } });
                // This dropdown has no captured reference, so ClearFilters changes only
                // SelectedAuditStatusTypes for it.
                filter.AddComponentParameter(72, "Data", _auditStatusTypes);
                filter.AddComponentParameter(73, "AllowClear", true);
                filter.AddComponentParameter(74, "Multiple", true);
                filter.AddComponentParameter(75, "Value", SelectedAuditStatusTypes);
                filter.AddComponentParameter(76, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => SelectedAuditStatusTypes = value));
                filter.AddComponentParameter(77, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedAuditStatusTypes));
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(79);
            columns.AddComponentParameter(80, "Property", "Researcher");
            columns.AddComponentParameter(81, "Title", "Researcher");
            columns.AddComponentParameter(82, "FilterOperator", FilterOperator.Contains);
            columns.AddComponentParameter(83, "Type", typeof(IEnumerable<string>));
            columns.AddComponentParameter(84, "LogicalFilterOperator", LogicalFilterOperator.Or);
            columns.AddComponentParameter(85, "FilterValue", SelectedResearcher);
            columns.AddComponentParameter(86, "Width", "200px");
            columns.AddComponentParameter(87, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDropDown<IEnumerable<string>>>(88);
                filter.AddComponentParameter(89, "Style", "width:100%;");
                filter.AddComponentParameter(90, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Researcher" } });
                // Gets the researcher list built in OnInitializedAsync, which stays null until
                // that fetch has completed.
                filter.AddComponentParameter(91, "Data", _researchers);
                filter.AddComponentParameter(92, "AllowClear", true);
                filter.AddComponentParameter(93, "Multiple", true);
                filter.AddComponentParameter(94, "Placeholder", "Last Name, First Name");
                filter.AddComponentParameter(95, "Value", SelectedResearcher);
                filter.AddComponentParameter(96, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => SelectedResearcher = value));
                filter.AddComponentParameter(97, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedResearcher));
                // Captured so that ClearFilters can call Reset on this dropdown.
                filter.AddComponentReferenceCapture(98, value => _researcherDropDown = (RadzenDropDown<IEnumerable<string>>)value);
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(100);
            columns.AddComponentParameter(101, "Property", "WorkedDate");
            columns.AddComponentParameter(102, "Title", "Audit Created Date");
            // The "d" format shows the short date pattern of the current culture.
            columns.AddComponentParameter(103, "FormatString", "{0:d}");
            columns.AddComponentParameter(104, "FilterValue", WorkedDate);
            columns.AddComponentParameter(105, "Width", "100px");
            columns.AddComponentParameter(106, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDatePicker<DateTime?>>(107);
                filter.AddComponentParameter(108, "Style", "width:100%;");
                filter.AddComponentParameter(109, "AllowClear", true);
                filter.AddComponentParameter(110, "DateFormat", "d");
                filter.AddComponentParameter(111, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Worked Date" } });
                // The placeholder is only a hint; input is parsed with the "d" DateFormat.
                filter.AddComponentParameter(112, "Placeholder", "mm/dd/yyyy");
                filter.AddComponentParameter(113, "Value", WorkedDate);
                // Writes the picked date into WorkedDate, which is also this column's FilterValue.
                filter.AddComponentParameter(114, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => WorkedDate = value));
                filter.AddComponentParameter(115, "ValueExpression", (Expression<Func<DateTime?>>)(() => WorkedDate));
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(117);
            columns.AddComponentParameter(118, "Property", "Auditor");
            columns.AddComponentParameter(119, "Title", "Auditor");
            columns.AddComponentParameter(120, "FilterOperator", FilterOperator.Contains);
            columns.AddComponentParameter(121, "Type", typeof(IEnumerable<string>));
            columns.AddComponentParameter(122, "LogicalFilterOperator", LogicalFilterOperator.Or);
            columns.AddComponentParameter(123, "FilterValue", SelectedAuditor);
            columns.AddComponentParameter(124, "Width", "200px");
            columns.AddComponentParameter(125, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDropDown<IEnumerable<string>>>(126);
                filter.AddComponentParameter(127, "Style", "width:100%;");
                filter.AddComponentParameter(128, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Auditor" } });
                // Gets the auditor list built in OnInitializedAsync, which stays null until that
                // fetch has completed.
                filter.AddComponentParameter(129, "Data", _auditors);
                filter.AddComponentParameter(130, "AllowClear", true);
                filter.AddComponentParameter(131, "Multiple", true);
                filter.AddComponentParameter(132, "Placeholder", "Last Name, First Name");
                filter.AddComponentParameter(133, "Value", SelectedAuditor);
                filter.AddComponentParameter(134, "ValueChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, value => SelectedAuditor = value));
                filter.AddComponentParameter(135, "ValueExpression", (Expression<Func<IEnumerable<string>>>)(() => SelectedAuditor));
                // Captured so that ClearFilters can call Reset on this dropdown.
                filter.AddComponentReferenceCapture(136, value => _auditorDropDown = (RadzenDropDown<IEnumerable<string>>)value);
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(138);
            columns.AddComponentParameter(139, "Property", "LastUpdated");
            columns.AddComponentParameter(140, "Title", "Last Updated");
            columns.AddComponentParameter(141, "FormatString", "{0:d}");
            columns.AddComponentParameter(142, "FilterValue", LastUpdatedDate);
            columns.AddComponentParameter(143, "Width", "80px");
            columns.AddComponentParameter(144, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenDatePicker<DateTime?>>(145);
                filter.AddComponentParameter(146, "Style", "width:100%;");
                filter.AddComponentParameter(147, "AllowClear", true);
                filter.AddComponentParameter(148, "DateFormat", "d");
                filter.AddComponentParameter(149, "InputAttributes", new Dictionary<string, object> { { "aria-label", "filter by Last Updated Date" } });
                filter.AddComponentParameter(150, "Placeholder", "mm/dd/yyyy");
                filter.AddComponentParameter(151, "Value", LastUpdatedDate);
                // Writes the picked date into LastUpdatedDate, which is also this column's
                // FilterValue.
                filter.AddComponentParameter(152, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => LastUpdatedDate = value));
                filter.AddComponentParameter(153, "ValueExpression", (Expression<Func<DateTime?>>)(() => LastUpdatedDate));
                filter.CloseComponent();
            }));
            columns.CloseComponent();

            // This column has no Property. Its filter slot holds the Clear Filter button, and its
            // cell template holds each row's action.
            columns.OpenComponent<RadzenDataGridColumn<AuditViewModel>>(155);
            columns.AddComponentParameter(156, "Title", "Action");
            columns.AddComponentParameter(157, "Width", "100px");
            columns.AddComponentParameter(158, "FilterTemplate", (RenderFragment<RadzenDataGridColumn<AuditViewModel>>)(context => filter =>
            {
                filter.OpenComponent<RadzenButton>(159);
                filter.AddComponentParameter(160, "ButtonStyle", ButtonStyle.Secondary);
                filter.AddComponentParameter(161, "Text", "Clear Filter");
                // The lambda ignores the mouse arguments and starts ClearFilters without awaiting
                // it.
                filter.AddComponentParameter(162, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => ClearFilters()));
                filter.CloseComponent();
            }));
            columns.AddComponentParameter(163, "Template", (RenderFragment<AuditViewModel>)(auditViewModel => action =>
            {
                // A locked audit shows a Locked label and no Review button, so it cannot be opened
                // from this list.
                if (!auditViewModel.IsLocked)
                {
                    action.OpenComponent<RadzenButton>(164);
                    action.AddComponentParameter(165, "Icon", "");
                    action.AddComponentParameter(166, "Text", "Review");
                    // Navigates to a relative address built from the row's id; for example,
                    // AuditId 42 gives "audit/42", resolved against the app's base address.
                    action.AddComponentParameter(167, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => UriHelper.NavigateTo($"audit/{auditViewModel.AuditId}")));
                    action.CloseComponent();
                }
                else
                {
                    action.OpenComponent<RadzenLabel>(168);
                    action.AddComponentParameter(169, "Text", "Locked");
                    action.CloseComponent();
                }
            }));
            columns.CloseComponent();
        }

    }
}
