using AutoMapper;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.Services.Base;
using ControlledGoods.App.ViewModels;

//Services convert Client data to ViewModels. While client data models and ViewModel data models are very similar, they are different and dedicated to specific purposes.
//Therefore, we use services to ensure separation of concern between our API and UI data models while also mapping that data to our ViewModels. 
//This addition layer of indirection is beneficial when our data model in the API changes (we need not change the client code, but only the ViewModel/mapper/service code). Additional, we are able to customize the data at this layer so that the ViewModels carry meaning data and not contain unnecessary members for display purposes.
namespace ControlledGoods.App.Services;

public class AlertsService(IClient client, IMapper mapper) : BaseDataService(client), IAlertsService
{
    // service acts as a middle man from the client and the components. Components should not communicate with the client
    //  _client reference is available because it inherits from BaseDataService

    private readonly IMapper _mapper = mapper;

    public async Task<AlertGridViewModel> GetAllAlertsAsync(string? filter, string? order, int? skip, int? take)
    {
        // Filter, order, skip and take go to the client unchanged, so paging and sorting are done
        // there and not in this service.
        var result = await _client.GetAllAlertsAsync(filter, order, skip, take);

        // Only the alerts themselves are mapped; the total count is copied as is, because it
        // counts every match and not just the page returned.
        var alertViewModels = _mapper.Map<ICollection<AlertViewModel>>(result.Alerts);

        var gridViewModel = new AlertGridViewModel()
        {
            Alerts = alertViewModels.ToList(),
            TotalCount = result.TotalCount
        };
        return gridViewModel;
    }

    /// <summary>
    /// Passes the client diff through without mapping it to a view model; skip and take page
    /// through the diff result.
    /// </summary>
    public async Task<AlertContentDiff> GetAlertContentDiffAsync(int oldContentId, int newContentId, int? skip, int? take)
    {
        return await _client.GetAlertContentDiffAsync(oldContentId, newContentId, skip, take);
    }


    public async Task<AlertTileDataVm> GetAlertTileDataAsync()
    {
        return await _client.GetAlertTileDataAsync();
    }

    public async Task<bool> UpdateReview(AlertReviewDTO review)
    {
        return await _client.AlertReviewAsync(review);
    }

    public async Task<AlertViewModel> GetAlert(int id)
    {
        var alert = await _client.GetAlertAsync(id);

        return _mapper.Map<AlertViewModel>(alert);
    }

    /// <summary>
    /// Returns the client result directly, so a false or a thrown exception from the client reaches
    /// the caller unchanged.
    /// </summary>
    public async Task<bool> UpdateLock(AlertLockDTO alertLock)
    {
        return await _client.AlertLockAsync(alertLock);
    }

    public async Task<AlertContentViewModel> GetAlertContent(int id)
    {
        var content = await _client.GetAlertContentAsync(id);

        return _mapper.Map<AlertContentViewModel>(content);
    }
}
