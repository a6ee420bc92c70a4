// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

/// <summary>
/// The edit-lock rule shared by regulations, goods and audits. A lock lasts Duration; expired
/// locks are dropped whenever a record's locks are read or changed.
/// </summary>
public static class Locks
{
    public static readonly TimeSpan Duration = TimeSpan.FromMinutes(20);
    private static int _nextLockId;

    /// <summary>The record's unexpired locks.</summary>
    public static List<EntityLock> Current(List<EntityLock> locks)
    {
        lock (locks)
        {
            locks.RemoveAll(l => l.DateCreatedUtc + Duration <= DateTime.UtcNow);
            return [.. locks];
        }
    }

    /// <summary>
    /// Grants (or renews) the caller's lock and returns its length in seconds; returns 0 while
    /// another user holds an unexpired lock.
    /// </summary>
    public static int Lock(List<EntityLock> locks, string user)
    {
        lock (locks)
        {
            if (Current(locks).Any(l => l.CreatedBy != user))
            {
                return 0;
            }
            locks.Clear();
            locks.Add(new EntityLock { LockId = Interlocked.Increment(ref _nextLockId), CreatedBy = user, DateCreatedUtc = DateTime.UtcNow });
            return (int)Duration.TotalSeconds;
        }
    }

    /// <summary>
    /// Maps "api/{area}/Lock{name}" and "Unlock{name}", whose query parameter "{idName}" names the
    /// record; an unknown id answers 404.
    /// </summary>
    public static void MapLockEndpoints(this WebApplication app, string area, string name, string idName, Func<Store, int, List<EntityLock>?> locksOf)
    {
        app.MapPost($"/api/{area}/Lock{name}", (HttpContext context, Store store, System.Security.Claims.ClaimsPrincipal user) =>
            locksOf(store, int.Parse(context.Request.Query[idName]!)) is { } locks ? Results.Ok(Lock(locks, user.LoginName())) : Results.NotFound());
        app.MapPost($"/api/{area}/Unlock{name}", (HttpContext context, Store store, System.Security.Claims.ClaimsPrincipal user) =>
        {
            if (locksOf(store, int.Parse(context.Request.Query[idName]!)) is not { } locks)
            {
                return Results.NotFound();
            }
            Unlock(locks, user.LoginName());
            return Results.Ok();
        });
    }

    /// <summary>Releases the caller's lock, if any.</summary>
    public static void Unlock(List<EntityLock> locks, string user)
    {
        lock (locks)
        {
            locks.RemoveAll(l => l.CreatedBy == user);
        }
    }
}
