// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

public static class AlertsEndpoints
{
    public static void MapAlertsEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Alerts/GetAlertTileData", (Store store) => new
        {
            AlertCount = store.Alerts.Count(a => !a.IsDeleted && !a.IsReviewed),
            LastUpdatedDate = store.Alerts.Where(a => !a.IsDeleted).Max(a => (DateTime?)a.DateCreatedUtc),
        });
    }
}
