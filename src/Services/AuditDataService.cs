using AutoMapper;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.Services.Base;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Components.Authorization;

namespace ControlledGoods.App.Services;
//Services convert Client data to ViewModels. While client data models and ViewModel data models are very similar, they are different and dedicated to specific purposes.
//Therefore, we use services to ensure separation of concern between our API and UI data models while also mapping that data to our ViewModels. 
//This addition layer of indirection is beneficial when our data model in the API changes (we need not change the client code, but only the ViewModel/mapper/service code). Additional, we are able to customize the data at this layer so that the ViewModels carry meaning data and not contain unnecessary members for display purposes.

public class AuditDataService(IClient client, IMapper mapper, AuthenticationStateProvider authStateProvider) : BaseDataService(client), IAuditDataService
{
    private readonly IMapper _mapper = mapper;
    private readonly AuthenticationStateProvider _authStateProvider = authStateProvider;

    public async Task<AuditViewModel> GetAuditAsync(int id)
    {
       var audit  = await _client.GetAuditAsync(id);
        
        // Takes the action with the latest auditor date; MaxBy returns null when there are no
        // actions, which leaves the auditor empty and LastUpdated null.
        var recentAuditAction = audit.AuditActions.MaxBy(a => a.AuditorActionDate);

        var auditorName = string.Empty;
        DateTime? auditDate = null;

        if (recentAuditAction != null)
        {
            var auditor = recentAuditAction.AuditorActionUser;
            // Names use "Last, First" here, matching the history grid but not
            // GetMostRecentAuditActionAsync.
            auditorName = auditor.LastName + ", " + auditor.FirstName;
            auditDate = recentAuditAction.AuditorActionDate;
        }

        AuditViewModel viewModel = new()
        {
            AuditId = id,
            LastUpdated = auditDate?.ToLocalTime(),
            ResearcherId = audit.EntityAuditeeUserId,
            Researcher = audit.EntityAuditeeUser.LastName + ", " + audit.EntityAuditeeUser.FirstName,
            Auditor = auditorName,
            EntityIdentifier = audit.EntityIdentifier,
            EntityHtml = audit.EntityHtml,
            WorkedDate = audit.EntityDateUtc.ToLocalTime(),
            SourceUrl = audit.RegulationSourceUrl,
            DispositionStatus = audit.AuditStatusType.Name,
            AuditItemType = audit.AuditEntityType.Name,
            StatusTypeId = audit.AuditStatusTypeId,
            AuditEntityTypeId = audit.AuditEntityTypeId
        };

        return viewModel;
    }

    /// <summary>
    /// Gets the data represented by two cards on the Audit dashboard/main menu
    /// </summary>
    public async Task<AuditTileDataVm> GetAuditTileDataAsync()
    {
        return await _client.GetAuditTileDataAsync();
    }

    public async Task<List<AuditActionItemFieldTypeViewModel>> GetAllFieldTypesAsync()
    {
        var fieldTypes = await _client.GetAuditActionItemFieldTypesAsync();
        return _mapper.Map<List<AuditActionItemFieldTypeViewModel>>(fieldTypes);
    }

    public async Task<List<AuditActionItemFieldCorrectionTypeViewModel>> GetAllErrorTypesAsync()
    {
        var errorTypes = await _client.GetAuditActionItemFieldCorrectionTypesAsync();
        return _mapper.Map<List<AuditActionItemFieldCorrectionTypeViewModel>>(errorTypes);
    }

    /// <summary>
    /// Updates the audit disposition status
    /// </summary>
    public async Task<bool> UpdateAuditStatusTypeIdAsync(int auditId, byte statusTypeId)
    {
        // Any exception from the client is swallowed and reported only as false.
        try
        {
            await _client.UpdateAuditStatusTypeIdAsync(auditId, statusTypeId);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns a paginated, sortable, and filterable list of audits
    /// </summary>
    public async Task<AuditGridViewModel> GetAuditsAsync(string? filter, string? order, int? skip, int? take)
    {
        var result = await _client.GetAuditsAsync(filter, order, skip, take);

        List<AuditViewModel> viewModelList = [];
        foreach (var auditDto in result.Audits)
        {

            // Picks the most recent auditor action for each audit on its own; with no actions the
            // auditor stays empty and the date null.
            var recentAuditAction = auditDto.AuditActions.MaxBy(a => a.AuditorActionDate);

            var auditorName = string.Empty;
            DateTime? auditDate = null;

            if (recentAuditAction != null)
            {
                var auditor = recentAuditAction.AuditorActionUser;
                auditorName = auditor.LastName + ", " + auditor.FirstName;
                auditDate = recentAuditAction.AuditorActionDate;
            }

            // The auth state is read again on every loop pass even though it does not change
            // inside this call.
            var authState = await _authStateProvider.GetAuthenticationStateAsync();
            var userName = authState.User.Identity?.Name;

            AuditViewModel viewModel = new()
            {
                AuditId = auditDto.AuditId,
                LastUpdated = auditDate?.ToLocalTime(),
                ResearcherId = auditDto.EntityAuditeeUserId,
                Researcher = auditDto.EntityAuditeeUser.LastName + ", " + auditDto.EntityAuditeeUser.FirstName,
                Auditor = auditorName,
                WorkedDate = auditDto.EntityDateUtc.ToLocalTime(),
                SourceUrl = auditDto.RegulationSourceUrl,
                DispositionStatus = auditDto.AuditStatusType.Name,
                AuditItemType = auditDto.AuditEntityType.Name,
                StatusTypeId = auditDto.AuditStatusTypeId,
                IsLocked = auditDto.AuditLocks.Any(l => l.CreatedBy != userName)
            };

            viewModelList.Add(viewModel);
        }

        var gridViewModel = new AuditGridViewModel()
        {
            Audits = viewModelList,
            TotalCount = result.TotalCount
        };
        return gridViewModel;
    }

    public async Task<int> LockAuditAsync(int auditId)
    {
        // The client result code is returned without interpretation; its values are set by the
        // client.
        return await _client.LockAuditAsync(auditId);
    }

    public async Task<bool> UnlockAuditAsync(int auditId)
    {
        try
        {
            // Unlike LockAuditAsync, failures here become false rather than propagating.
            await _client.UnlockAuditAsync(auditId);
            return true;
        }
        catch
        {

            return false;
        }

    }
}
