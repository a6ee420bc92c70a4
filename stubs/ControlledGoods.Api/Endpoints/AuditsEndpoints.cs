// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

public static class AuditsEndpoints
{
    public static void MapAuditsEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Audits/GetAuditTileData", (Store store) =>
        {
            var closed = store.AuditStatusTypes.Where(s => s.IsClosed).Select(s => s.AuditStatusTypeId).ToHashSet();
            return new
            {
                AuditCount = store.Audits.Count(a => !closed.Contains(a.AuditStatusTypeId)),
                LastUpdatedDate = store.Audits.Max(a => (DateTime?)Store.LastUpdated(a)),
            };
        });
    }
}
