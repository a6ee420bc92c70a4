using ControlledGoods.Forms.Shared;
using ControlledGoods.Forms.Shared.Business;
using ControlledGoods.ViewModels.Accounts.Queries.GetAccountsWithPaging;
using ControlledGoods.ViewModels.Admin.Queries.GetAuditEntityTypes;
using ControlledGoods.ViewModels.Admin.Queries.GetAuditStatusTypes;
using ControlledGoods.ViewModels.Admin.Queries.GetParticipantStatuses;
using ControlledGoods.ViewModels.Admin.Queries.GetRegistrationTypes;
using ControlledGoods.ViewModels.Audits.Dtos;
using ControlledGoods.ViewModels.Audits.Queries.GetAudit;
using ControlledGoods.ViewModels.Audits.Queries.GetAudits;
using ControlledGoods.ViewModels.Audits.Queries.GetMostRecentAuditAction;
using ControlledGoods.ViewModels.Business.Queries.GetBusinessAccountForm;
using ControlledGoods.ViewModels.Business.Queries.GetBusinessLicence;
using ControlledGoods.ViewModels.Business.Queries.GetBusinessPortalHomepageDashboard;
using ControlledGoods.ViewModels.Companies.Queries.GetCompanies;
using ControlledGoods.ViewModels.Companies.Queries.GetCompaniesCombobox;
using ControlledGoods.ViewModels.Companies.Queries.GetCompany;
using ControlledGoods.ViewModels.LicenceApplications.Queries.GetLicenceApplications;
using ControlledGoods.ViewModels.Offices.Queries.GetOffices;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficer;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficerAssessExpert;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficerCaseAssignedHistoryDataTable;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficerRelatedActivitiesDataTable;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficersCombobox;
using ControlledGoods.ViewModels.Officers.Queries.GetOfficersDataTable;
using ControlledGoods.ViewModels.Permits.Queries.GetPermits;
using ControlledGoods.ViewModels.Screenings.Queries.GetScreenings;
using ControlledGoods.ViewModels.Sites.Queries.GetSitesCombobox;
using ControlledGoods.ViewModels.Users.Queries.GetUsersCombobox;

namespace ControlledGoods.App.Services
{
    /// <summary>
    /// The adapter's own surface (implemented by ApiClient): the generated calls with int ids in
    /// place of long ones and query objects in place of long argument lists.
    /// </summary>
    public interface IApiClient
    {
        Task<GetUserAccessVm> GetUserAccess();
        Task<GetOfficersCombobox_PaginatedList_OfficerLiteOfficersComboboxVmDto> GetOfficersCombobox(int activityTypeId, int? userId, bool returnAll, int pageNumber, int pageSize, string? keyword);
        /// <summary>
        /// The generated CreateOfficerAsync yields a long. This int is that id narrowed, so an id
        /// above int.MaxValue (2147483647) cannot come back through this surface.
        /// </summary>
        Task<int> CreateOfficer(CreateOfficerForm form);
        Task UpdateOfficer(UpdateOfficerForm form);
        Task<GetOfficerResult> GetOfficer(int officerId);
        Task DeleteOfficer(int officerId);
        Task UpdateOfficerContactDetails(UpdateOfficerContactDetailsForm form);
        Task<GetOfficersDataTable_PaginatedList_OfficersDataTableOfficerDto> GetOfficersDataTable(int currentPageNumber, int pageSize, string sortExpression, string keyword);
        Task<GetOfficerRelatedActivitiesDataTable_PaginatedList_OfficerRelatedActivitiesDataTableCaseDto> GetOfficerRelatedActivitiesDataTable(int officerId, int activityTypeId, int currentPageNumber, int pageSize, string sortExpression);
        Task<GetOfficerCaseAssignedHistoryDataTable_PaginatedList_OfficerCaseAssignedHistoryDataTableCaseActivityDto> GetOfficerCaseAssignedHistoryDataTable(int officerId, int activityTypeId, int caseId, int currentPageNumber, int pageSize, string sortExpression);
        Task UpdateOfficerLiteExpertLocation(UpdateOfficerLiteExpertLocationForm form);
        Task AssessOfficerExpert(AssessOfficerExpertForm form);
        Task<GetOfficerAssessExpertFormData> GetOfficerAssessExpertFormData(GetOfficerAssessExpertQuery query);
        /// <summary>
        /// GetPermitsQuery stands in for the five arguments of GetPermitsAsync: status, company
        /// link id, page number, page size and sort expression.
        /// </summary>
        Task<GetPermits_PaginatedList_PermitDataTableVmDto> GetPermits(GetPermitsQuery query);
        /// <summary>
        /// GetTemporaryApplicationsQuery has one property for each argument of
        /// GetTemporaryApplicationsAsync, in the same order.
        /// </summary>
        Task<GetTemporaryApplications_PaginatedList_TemporaryApplicationDataTableVmDto> GetTemporaryApplications(GetTemporaryApplicationsQuery query);
        Task<int> CreateScreening(CreateScreeningForm form);
        Task DeleteScreening(int screeningId);
        Task FinalizeScreening(FinalizeScreeningForm form);
        Task<GetScreenings_PaginatedList_ScreeningDataTableVmDto> GetScreenings(GetScreeningsQuery query);
        Task UpdateBusinessAccount(UpdateBusinessAccountForm form);
        /// <summary>
        /// The query replaces three arguments of the generated call: page number, page size and
        /// sort expression.
        /// </summary>
        Task<GetBusinessPortalHomepageDashboard_PaginatedList_PermitDataTableVmDto> GetBusinessPortalHomepageDashboard(GetBusinessPortalHomepageDashboardQuery query);
        Task<GetSitesCombobox_SiteLiteListResult> GetSitesCombobox(int companyId);
        Task<int> CreateTemporaryApplication(CreateTemporaryApplicationForm form);
        Task UpdateBusinessLicence(UpdateBusinessLicenceForm form);
        /// <summary>
        /// GetBusinessAccountFormAsync takes a flag for loading the licence form and an optional
        /// business portal account id. GetBusinessLicenceAsync takes an office id and a company
        /// link id.
        /// </summary>
        Task<GetBusinessAccountForm_BusinessAccountFormDto> GetBusinessAccountForm(GetBusinessAccountFormQuery query);
        Task<GetBusinessLicence_BusinessLicenceFormDto> GetBusinessLicence(GetBusinessLicenceQuery query);
        Task<GetCompaniesCombobox_PaginatedList_CompanyLiteVmDto> GetCompaniesCombobox(GetCompaniesComboboxQuery query);
        Task<GetLicenceApplications_PaginatedList_LicenceApplicationDataTableVmDto> GetLicenceApplications(GetLicenceApplicationsQuery query);
        Task<GetOffices_PaginatedList_OfficeDataTableVmDto> GetOffices(GetOfficesQuery query);
        Task<GetUsersCombobox_PaginatedList_UserVmDto> GetUsersCombobox(GetUsersComboboxQuery query);
        Task<GetCompanies_PaginatedList_CompanyDataTableVmDto> GetCompanies(GetCompaniesQuery query);
        /// <summary>
        /// The generated update and create calls yield a result object whose only member is UserId.
        /// These ints are that id.
        /// </summary>
        Task<int> UpdateUserAccount(UpdateUserAccountForm form);
        Task<int> CreateUserAccount(CreateUserAccountForm form);
        /// <summary>
        /// GetAccountsAsync takes search text, current page number, page size and sort expression.
        /// </summary>
        Task<GetAccountsResult> GetAccounts(GetAccountsQuery query);
        Task ReactivateUserAccount(int userId);
        Task DeactivateUserAccount(int userId);
        Task<GetParticipantStatusResult> GetParticipantStatus(int participantId);
        Task ReactivateParticipant(ReactivateParticipantCommand command);
        Task RevokeParticipantApproval(RevokeParticipantApprovalCommand command);
        Task SuspendParticipant(SuspendParticipantCommand command);
        /// <summary>
        /// GetRegistrationTypesListAsync takes only an optional registration type code id.
        /// GetAuditEntityTypesAsync and GetAuditStatusTypesAsync take no arguments at all, so their
        /// query objects carry nothing they need.
        /// </summary>
        Task<GetRegistrationTypesListResult> GetRegistrationTypes(GetRegistrationTypesListQuery query);
        Task<GetCompanyResult> GetCompany(GetCompanyQuery query);
        Task<GetAuditEntityTypeListResult> GetAuditEntityTypes(GetAuditEntityTypeListQuery query);
        Task<GetAuditStatusTypeListResult> GetAuditStatusTypes(GetAuditStatusTypeListQuery query);
        /// <summary>
        /// CreateAuditAsync yields a CreateAuditResult carrying AuditId. UpdateAuditAsync instead
        /// yields a long that has to fit in an int.
        /// </summary>
        Task<int> CreateAudit(CreateAuditQuery query);
        Task<GetAudit_AuditDto> GetAudit(GetAuditQuery query);
        /// <summary>
        /// GetAuditsAsync takes eight arguments: UTC start and end dates, an entity identifier,
        /// entity and status type ids, page number, page size and sort expression.
        /// </summary>
        Task<GetAuditsResultDto> GetAudits(GetAuditsQueryParams query);
        Task<int> UpdateAudit(UpdateAuditForm form);
        Task<GetMostRecentAuditAction_AuditActionDto> GetMostRecentAuditAction(GetMostRecentAuditActionQuery queryParams);
        Task<GetCurrentAuditLockResult> GetCurrentAuditLock(GetCurrentAuditLockQuery queryParams);
        /// <summary>
        /// These take the bare audit id. The generated calls want it wrapped in a LockAuditCommand
        /// or an UnlockAuditCommand.
        /// </summary>
        Task LockAudit(int auditId);
        Task UnlockAudit(int auditId);
    }

    /// <summary>
    /// The generated API client as ApiClient sees it: exactly the calls ApiClient makes. Create
    /// calls and UpdateAuditAsync yield long ids.
    /// </summary>
    public interface IAppApiClient
    {
        Task<GetUserAccessVm> GetUserAccessAsync();
        Task<GetOfficersCombobox_PaginatedList_OfficerLiteOfficersComboboxVmDto> GetOfficersComboboxAsync(int activityTypeId, int? userId, bool returnAll, int pageNumber, int pageSize, string? keyword);
        Task<long> CreateOfficerAsync(CreateOfficerForm form);
        Task UpdateOfficerAsync(UpdateOfficerForm form);
        Task<GetOfficerResult> GetOfficerAsync(int officerId);
        Task DeleteOfficerAsync(int officerId);
        Task UpdateOfficerContactDetailsAsync(UpdateOfficerContactDetailsForm form);
        Task<GetOfficersDataTable_PaginatedList_OfficersDataTableOfficerDto> GetOfficersDataTableAsync(int currentPageNumber, int pageSize, string sortExpression, string keyword);
        Task<GetOfficerRelatedActivitiesDataTable_PaginatedList_OfficerRelatedActivitiesDataTableCaseDto> GetOfficerRelatedActivitiesDataTableAsync(int officerId, int activityTypeId, int currentPageNumber, int pageSize, string sortExpression);
        Task<GetOfficerCaseAssignedHistoryDataTable_PaginatedList_OfficerCaseAssignedHistoryDataTableCaseActivityDto> GetOfficerCaseAssignedHistoryDataTableAsync(int officerId, int activityTypeId, int caseId, int currentPageNumber, int pageSize, string sortExpression);
        Task UpdateOfficerLiteExpertLocationAsync(UpdateOfficerLiteExpertLocationForm form);
        Task AssessOfficerExpertAsync(AssessOfficerExpertForm form);
        Task<GetOfficerAssessExpertFormData> GetOfficerAssessExpertFormDataAsync(GetOfficerAssessExpertQuery query);
        Task<GetPermits_PaginatedList_PermitDataTableVmDto> GetPermitsAsync(int? status, int? companyLinkId, int pageNumber, int pageSize, string sortExpression);
        Task<GetTemporaryApplications_PaginatedList_TemporaryApplicationDataTableVmDto> GetTemporaryApplicationsAsync(int? status, int? businessPortalAccountId, int pageNumber, int pageSize, string sortExpression);
        Task<long> CreateScreeningAsync(CreateScreeningForm form);
        Task DeleteScreeningAsync(int screeningId);
        Task FinalizeScreeningAsync(FinalizeScreeningForm form);
        Task<GetScreenings_PaginatedList_ScreeningDataTableVmDto> GetScreeningsAsync(DateTime? startDate, DateTime? endDate, int? companyLinkId, int pageNumber, int pageSize, string sortExpression);
        Task UpdateBusinessAccountAsync(UpdateBusinessAccountForm form);
        Task<GetBusinessPortalHomepageDashboard_PaginatedList_PermitDataTableVmDto> GetBusinessPortalHomepageDashboardAsync(int pageNumber, int pageSize, string sortExpression);
        Task<GetSitesCombobox_SiteLiteListResult> GetSitesComboboxAsync(int companyId);
        Task<long> CreateTemporaryApplicationAsync(CreateTemporaryApplicationForm form);
        Task UpdateBusinessLicenceAsync(UpdateBusinessLicenceForm form);
        Task<GetBusinessAccountForm_BusinessAccountFormDto> GetBusinessAccountFormAsync(bool loadLicenceForm, int? businessPortalAccountId);
        Task<GetBusinessLicence_BusinessLicenceFormDto> GetBusinessLicenceAsync(int officeId, int companyLinkId);
        Task<GetCompaniesCombobox_PaginatedList_CompanyLiteVmDto> GetCompaniesComboboxAsync(int pageNumber, int pageSize, string keyword);
        Task<GetLicenceApplications_PaginatedList_LicenceApplicationDataTableVmDto> GetLicenceApplicationsAsync(int? businessPortalAccountId, IEnumerable<int> licenceApplicationSubmissionTypes, int? officeId, int pageNumber, int pageSize, string sortExpression);
        Task<GetOffices_PaginatedList_OfficeDataTableVmDto> GetOfficesAsync(int? lnsOfficeId, int? officeClassificationId, int pageNumber, int pageSize, string sortExpression);
        /// <summary>
        /// Page size comes before page number here, which reverses the order of every other paged
        /// call in this interface. Positional callers must keep this order, because swapped ints
        /// still compile.
        /// </summary>
        Task<GetUsersCombobox_PaginatedList_UserVmDto> GetUsersComboboxAsync(bool onlyCurrentUser, string roleName, int? companiesAccountId, bool onlyEmployees, int pageSize, int pageNumber);
        Task<GetCompanies_PaginatedList_CompanyDataTableVmDto> GetCompaniesAsync(int pageNumber, int pageSize, string sortExpression);
        Task<UpdateUserAccountResult> UpdateUserAccountAsync(UpdateUserAccountForm form);
        Task<CreateUserAccountResult> CreateUserAccountAsync(CreateUserAccountForm form);
        Task<GetAccountsResult> GetAccountsAsync(string searchText, int currentPageNumber, int pageSize, string sortExpression);
        Task ReactivateUserAccountAsync(int userId);
        Task DeactivateUserAccountAsync(int userId);
        Task<GetParticipantStatusResult> GetParticipantStatusAsync(int participantId);
        Task ReactivateParticipantAsync(ReactivateParticipantCommand command);
        Task RevokeParticipantApprovalAsync(RevokeParticipantApprovalCommand command);
        Task SuspendParticipantAsync(SuspendParticipantCommand command);
        Task<GetRegistrationTypesListResult> GetRegistrationTypesListAsync(int? registrationTypeCodeId);
        Task<GetCompanyResult> GetCompanyAsync(int companyId);
        Task<GetAuditEntityTypeListResult> GetAuditEntityTypesAsync();
        Task<GetAuditStatusTypeListResult> GetAuditStatusTypesAsync();
        Task<CreateAuditResult> CreateAuditAsync(CreateAuditQuery query);
        Task<GetAudit_AuditDto> GetAuditAsync(int auditId);
        Task<GetAuditsResultDto> GetAuditsAsync(DateTime? startDateUtc, DateTime? endDateUtc, string entityIdentifier, int? auditEntityType, int? auditStatusType, int pageNumber, int pageSize, string sortExpression);
        /// <summary>
        /// This is the only call besides the create calls that yields a long id.
        /// </summary>
        Task<long> UpdateAuditAsync(UpdateAuditForm form);
        Task<GetMostRecentAuditAction_AuditActionDto> GetMostRecentAuditActionAsync(int auditId);
        Task<GetCurrentAuditLockResult> GetCurrentAuditLockAsync(int auditId);
        Task LockAuditAsync(LockAuditCommand command);
        Task UnlockAuditAsync(UnlockAuditCommand command);
    }

    public static class ApiClientTaskExtensions
    {
        /// <summary>
        /// Narrows a generated call's long id to int. An id outside the int range throws
        /// OverflowException rather than coming back as a different id.
        /// </summary>
        public static async Task<int> ToIntAsync(this Task<long> task)
        {
            // checked makes the cast throw on overflow. 42L gives 42, while 2147483648L
            // (int.MaxValue + 1) throws instead of wrapping to -2147483648. A faulted task
            // rethrows its own exception at the await, before any cast.
            return checked((int)await task);
        }
    }

    // Types the adapter names that match none of its using lines: they sit here, beside the
    // generated client's interface.

    public class GetUserAccessVm
    {
    }

    /// <summary>
    /// Its five properties line up with the parameters of GetTemporaryApplicationsAsync.
    /// SortExpression has no initializer, so a query that never sets it carries null.
    /// </summary>
    public class GetTemporaryApplicationsQuery
    {
        public int? Status { get; set; }

        public int? BusinessPortalAccountId { get; set; }

        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public string SortExpression { get; set; }
    }

    public class GetTemporaryApplications_PaginatedList_TemporaryApplicationDataTableVmDto
    {
    }

    public class ReactivateParticipantCommand
    {
    }

    public class RevokeParticipantApprovalCommand
    {
    }

    public class SuspendParticipantCommand
    {
    }

    /// <summary>
    /// Wraps the single audit id that the generated LockAuditAsync expects. The setter is public,
    /// so the id can still change after construction.
    /// </summary>
    public class LockAuditCommand
    {
        public LockAuditCommand(int auditId)
        {
            AuditId = auditId;
        }

        public int AuditId { get; set; }
    }

    public class UnlockAuditCommand
    {
        public UnlockAuditCommand(int auditId)
        {
            AuditId = auditId;
        }

        public int AuditId { get; set; }
    }

    /// <summary>
    /// UserId and AuditId in these results are already int, so unlike the long-returning calls they
    /// need no narrowing.
    /// </summary>
    public class UpdateUserAccountResult
    {
        public int UserId { get; set; }
    }

    public class CreateUserAccountResult
    {
        public int UserId { get; set; }
    }

    public class CreateAuditResult
    {
        public int AuditId { get; set; }
    }
}
