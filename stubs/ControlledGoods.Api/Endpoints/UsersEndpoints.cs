// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

public static class UsersEndpoints
{
    public static void MapUsersEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Users/GetAllUsers", (Store store) => store.Users.Select(u => new
        {
            u.UserId, u.UserTypeName, u.LoginName, u.Domain, u.EmailAddresses,
            u.FirstName, u.LastName, u.DateCreatedUtc, u.LastUpdatedUtc,
        }));
    }
}
