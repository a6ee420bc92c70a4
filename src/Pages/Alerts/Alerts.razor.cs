/*
 * Backs the alerts list page, where a paged, sortable grid of regulation alerts can be filtered by
 * id, date, regulation, reviewer, status and changes detected. On initialization it fetches all
 * alerts once, unfiltered, only to fill the regulation and reviewer dropdown choices. After that,
 * the grid calls LoadGridData for each page, which passes the grid's filters, sort and paging to
 * the alerts service and maps the returned view models into Alert rows. ClearGrid restores the
 * default filters and reloads, and NavigateToAlertReview builds the review URL from the chosen
 * alert's prior and current content ids.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.DataUtils;
using ControlledGoods.App.Models;
using ControlledGoods.App.ViewModels;

namespace ControlledGoods.App.Pages.Alerts
{
	[Authorize(Roles = "CTRLGOODS_DATAENTRY_PERM,CTRLGOODS_READONLY_PERM,CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
	[Route("/alerts")]
	public partial class Alerts : ComponentBase
	{
		public RadzenDataGrid<Models.Alert>? Grid;
		private static readonly IEnumerable<int> PageSizeOptions = new[] { 10, 25, 50, 100 };

		// Filter Properties
		public int? IdValue;
		public DateTime? AlertDate;
		public IEnumerable<string>? SelectedRegulationNames;
		public IEnumerable<string>? SelectedUsers;
		public int? ChangesDetected;
		/// <summary>
		/// The default status filter shows only Open and Under Review, and ClearGrid restores this
		/// same pair.
		/// </summary>
		public IEnumerable<string> AlertStatusType = new[] { "Open", "Under Review" };
		private readonly List<string> _alertTypes = new List<string> { "Open", "Under Review", "Closed" };

		private RadzenDropDown<IEnumerable<string>>? _dropDownRef;
		private RadzenDropDown<IEnumerable<string>>? _regulationNameDropDownRef;

		private List<string>? _regulationNames = new List<string> { "Test 1", "Test 2" };
		private List<string>? _userNames = new List<string> { "Sample Reviewer", "Test User1", "Test User 2" };

		private IEnumerable<Models.Alert>? _alerts;

		/// <summary>
		/// Total matching alerts reported by the service, used by the pager rather than the size of
		/// the current page.
		/// </summary>
		private int _totalAlertCount;
		private int _loadCount;

		[Inject]
		public IAlertsService? AlertsService { get; set; }

		[Inject]
		private NavigationManager? Navigation { get; set; }

		public ICollection<AlertViewModel>? AlertVms { get; set; }

		protected override async Task OnInitializedAsync()
		{
			if (AlertsService != null)
			{
				AlertGridViewModel gridResult = await AlertsService.GetAllAlertsAsync(null, null, null, null);
				AlertVms = gridResult.Alerts;

				if(AlertVms != null)
				{
					// The choices come from the unfiltered result, so each reviewer and regulation
					// present is listed once, replacing the sample names above.
					_userNames = AlertVms.Select(s => s.ReviewedUserName).Distinct().ToList();
					_regulationNames = AlertVms.Select(s => s.RegulationName).Distinct().ToList();
				}

				if (Grid is not null)
				{
					await Grid.Reload();
				}
			}
		}

		private async Task LoadGridData(LoadDataArgs args)
		{
			if (AlertsService != null)
			{
				// Filter, order, skip and top come from the grid, so paging and sorting happen in
				// the service; TotalCount drives the pager. The grid calls this only once rendered,
				// so Grid is set.
				int load = ++_loadCount;
				AlertGridViewModel gridResult = await AlertsService.GetAllAlertsAsync(Grid!.FilterWithoutEmptySelections(), args.OrderBy, args.Skip, args.Top);
				// Loads overlap (Clear, for one, starts several); only the last one started has the
				// current filters, so an answer that comes after it is dropped.
				if (load != _loadCount)
				{
					return;
				}
				AlertVms = gridResult.Alerts;
				_totalAlertCount = gridResult.TotalCount;
				// The rows are rebuilt only after the stale check, so a dropped answer never
				// replaces the grid's data.
				MapAlerts();
			}
		}

		public void MapAlerts()
		{
			if(AlertVms != null)
			{
				// Select is deferred, so this mapping runs again each time the grid enumerates
				// _alerts.
				_alerts = AlertVms.Select(s => new Alert
				{
					AlertID = s.RegulationAlertID,
					RegulationName = s.RegulationName,
					AlertStatus = AlertStatus.Open,
					AlertDate = s.DateCreatedUtc,
					ReviewedBy = s.ReviewedUserName,
					IsLockedBy = s.IsLockedBy,
					AlertStatusType = s.AlertStatusType,
					ChangesDetected = s.ChangesDetected
				});
			}
		}

		public async Task ClearGrid()
		{
			SelectedUsers = null;
			AlertStatusType = new string[] { "Open", "Under Review" };
			ChangesDetected = null;
			SelectedRegulationNames = null;
			IdValue = null;
			AlertDate = null;

			// Resets the dropdowns' own selection as well as the bound fields cleared above.
			_dropDownRef?.Reset();
			_regulationNameDropDownRef?.Reset();

			if (Grid is not null)
			{
				// This reload goes through LoadGridData, which fetches the first page again with
				// the cleared filters.
				await Grid.Reload();
			}
		}

		public void NavigateToAlertReview(int alertId)
		{
			if(AlertVms != null)
			{
				// This searches only AlertVms, which after a grid load holds just the current
				// page, so alertId must be one of the rows shown.
				AlertViewModel? currentAlert = AlertVms.First(s => s.RegulationAlertID == alertId);

				if(currentAlert != null)
				{
					int oldId = currentAlert.PriorRegulationContentID;
					int newId = currentAlert.CurrentRegulationContentID;

					// For example, alertId 7 with prior id 3 and current id 5 gives
					// /alert/7/alertreview/OldContent/3/NewContent/5.
					string url = $"/alert/{alertId}/alertreview/OldContent/{oldId}/NewContent/{newId}";

					Navigation?.NavigateTo(url, forceLoad: false);
				}
			}
		}
	}
}
