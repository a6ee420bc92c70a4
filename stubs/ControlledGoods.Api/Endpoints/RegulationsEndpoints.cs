// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

public static class RegulationsEndpoints
{
    public static void MapRegulationsEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Regulations/GetRegulationTileData", (Store store) => new
        {
            RegulationCount = store.Regulations.Count(r => r.IsActive && !r.IsDeleted),
            LastScrapedDate = store.Regulations.Max(r => r.LastScrapedContentDate),
        });
    }
}
