// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

public static class GoodsEndpoints
{
    public static void MapGoodsEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Goods/GetGoodTileData", (Store store) => new
        {
            GoodCount = store.Goods.Count(g => !g.IsDeleted),
            LastUpdatedDate = store.Goods.Max(g => (DateTime?)g.LastUpdatedUtc),
        });
    }
}
