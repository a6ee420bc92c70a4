// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.Security.Claims;
using ControlledGoods.App.Services;
using ActionNeeded = ControlledGoods.App.Models.ActionNeeded;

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

        // The grid's filter and order name the columns of the audit queue; its dates are compared
        // as the calendar days the grid shows.
        app.MapGet("/api/Audits/GetAudits", (string? filter, string? order, int? skip, int? take, Store store) =>
        {
            var rows = store.Audits.Select(a =>
            {
                var latest = a.AuditActions.MaxBy(x => x.AuditorActionDate);
                return new
                {
                    Audit = a,
                    a.AuditId,
                    AuditItemType = store.AuditEntityTypes.First(t => t.AuditEntityTypeId == a.AuditEntityTypeId).Name,
                    DispositionStatus = store.AuditStatusTypes.First(s => s.AuditStatusTypeId == a.AuditStatusTypeId).Name,
                    Researcher = Name(store, a.EntityAuditeeUserId),
                    WorkedDate = a.EntityDateUtc.ToLocalTime().Date,
                    Auditor = latest == null ? "" : Name(store, latest.AuditorActionUserId),
                    LastUpdated = latest?.AuditorActionDate.ToLocalTime().Date,
                };
            });
            var (page, totalCount) = GridQuery.Apply(rows, filter, order, skip, take);
            return new
            {
                Audits = page.Select(r => AuditOut(store, r.Audit)),
                TotalCount = totalCount,
            };
        });

        app.MapGet("/api/Audits/GetAudit", (int id, Store store) =>
            store.Audits.FirstOrDefault(a => a.AuditId == id) is { } audit ? Results.Ok(AuditOut(store, audit)) : Results.NotFound());

        app.MapLockEndpoints("Audits", "Audit", "auditId", (store, id) => store.Audits.FirstOrDefault(a => a.AuditId == id)?.AuditLocks);

        app.MapGet("/api/Audits/GetAuditActionItemFieldTypes", (Store store) => store.AuditActionItemFieldTypes);

        app.MapGet("/api/Audits/GetAuditActionItemFieldCorrectionTypes", (Store store) => store.AuditActionItemFieldCorrectionTypes);

        // Stores the auditor's action and moves the audit on: Corrections Needed to the researcher
        // (2), Escalate to 4, No Actions Required to closed (6 once corrections were asked for,
        // else 5). The auditor's lock ends with the step.
        app.MapPost("/api/Audits/SubmitAuditAction", (SubmitAuditAction_AuditActionDto body, Store store, ClaimsPrincipal user) =>
        {
            if (store.Audits.FirstOrDefault(a => a.AuditId == body.AuditId) is not { } audit
                || !store.AuditActionTypes.Any(t => t.AuditActionTypeId == body.AuditActionTypeId))
            {
                return Results.BadRequest();
            }
            int nextItemId = store.Audits.SelectMany(a => a.AuditActions).SelectMany(a => a.AuditActionItems).Max(i => (int?)i.AuditActionItemId) ?? 0;
            var action = new AuditAction
            {
                AuditActionId = (store.Audits.SelectMany(a => a.AuditActions).Max(a => (int?)a.AuditActionId) ?? 0) + 1,
                AuditId = audit.AuditId,
                AuditActionTypeId = body.AuditActionTypeId,
                AuditorActionUserId = body.AuditorActionUserId,
                AuditorActionDate = body.AuditorActionDate,
                AuditActionItems = (body.AuditActionItems ?? []).Select(i => new AuditActionItem
                {
                    AuditActionItemId = ++nextItemId,
                    AuditActionItemFieldTypeId = i.AuditActionItemFieldTypeId,
                    AuditActionItemFieldCorrectionTypeId = i.AuditActionItemFieldCorrectionTypeId,
                    AuditorRemarks = i.AuditorRemarks,
                }).ToList(),
            };
            audit.AuditStatusTypeId = body.AuditActionTypeId switch
            {
                (int)ActionNeeded.CorrectionsNeeded => 2,
                (int)ActionNeeded.Escalate => 4,
                _ => audit.AuditActions.Any(a => a.AuditActionTypeId == (int)ActionNeeded.CorrectionsNeeded) ? 6 : 5,
            };
            audit.AuditActions.Add(action);
            Locks.Unlock(audit.AuditLocks, user.LoginName());
            var status = store.AuditStatusTypes.First(s => s.AuditStatusTypeId == audit.AuditStatusTypeId);
            return Results.Ok(new { status.AuditStatusTypeId, status.Name });
        });

        app.MapGet("/api/Audits/GetMostRecentAuditAction", (int id, Store store) =>
            store.Audits.FirstOrDefault(a => a.AuditId == id)?.AuditActions.MaxBy(a => a.AuditorActionDate) is { } action
                ? Results.Ok(ActionOut(store, action))
                : Results.NotFound());

        // The body names only the items; each item leads to its action, which takes the answer.
        app.MapPost("/api/Audits/UpdateAuditActionAuditeeRemarks", (UpdateAuditActionAuditeeRemarks_AuditActionDto body, Store store) =>
        {
            var items = store.Audits.SelectMany(a => a.AuditActions)
                .SelectMany(a => a.AuditActionItems, (action, item) => (action, item)).ToList();
            var found = (body.AuditActionItems ?? []).Select(i => (Input: i, Stored: items.FirstOrDefault(x => x.item.AuditActionItemId == i.AuditActionItemId))).ToList();
            if (found.Count == 0 || found.Any(f => f.Stored.item == null))
            {
                return Results.NotFound();
            }
            foreach (var (input, (action, item)) in found)
            {
                item.AuditeeRemarks = input.AuditeeRemarks;
                action.AuditeeActionUserId = body.AuditeeActionUserId;
                action.AuditeeActionDate = body.AuditeeActionDate;
            }
            return Results.Ok();
        });

        // Ends the caller's lock with the step, as SubmitAuditAction does.
        app.MapPost("/api/Audits/UpdateAuditStatusTypeId", (int auditId, int statusTypeId, Store store, ClaimsPrincipal user) =>
        {
            if (store.Audits.FirstOrDefault(a => a.AuditId == auditId) is not { } audit
                || !store.AuditStatusTypes.Any(s => s.AuditStatusTypeId == statusTypeId))
            {
                return Results.NotFound();
            }
            audit.AuditStatusTypeId = statusTypeId;
            Locks.Unlock(audit.AuditLocks, user.LoginName());
            return Results.Ok();
        });

        app.MapGet("/api/Audits/GetAuditItemHistory", (int auditId, Store store) =>
            store.Audits.FirstOrDefault(a => a.AuditId == auditId) is { } audit
                ? Results.Ok(new { AuditActions = audit.AuditActions.OrderBy(a => a.AuditorActionDate).Select(a => ActionOut(store, a)) })
                : Results.NotFound());
    }

    private static string Name(Store store, int userId) =>
        store.Users.FirstOrDefault(u => u.UserId == userId) is { } u ? $"{u.LastName}, {u.FirstName}" : "";

    private static object? UserOut(Store store, int? userId) =>
        store.Users.FirstOrDefault(u => u.UserId == userId) is { } u
            ? new { u.UserId, u.UserTypeName, u.LoginName, u.FirstName, u.LastName, u.Domain, u.EmailAddresses, u.DateCreatedUtc, u.LastUpdatedUtc }
            : null;

    /// <summary>An audit with its user, types, actions and current locks, as the list and the audit page read it.</summary>
    private static object AuditOut(Store store, Audit a) => new
    {
        a.AuditId, a.EntityIdentifier, a.EntityHtml, a.EntityDateUtc, a.RegulationSourceUrl, a.EntityAuditeeUserId,
        a.AuditEntityTypeId, a.AuditStatusTypeId,
        EntityAuditeeUser = UserOut(store, a.EntityAuditeeUserId),
        AuditEntityType = store.AuditEntityTypes.First(t => t.AuditEntityTypeId == a.AuditEntityTypeId),
        AuditStatusType = store.AuditStatusTypes.First(s => s.AuditStatusTypeId == a.AuditStatusTypeId),
        AuditActions = a.AuditActions.Select(x => ActionOut(store, x)),
        AuditLocks = Locks.Current(a.AuditLocks).Select(l => new { AuditLockId = l.LockId, a.AuditId, l.DateCreatedUtc, l.CreatedBy }),
    };

    /// <summary>An action with its users, type and items; an item's field and error type are always present, named "" when not chosen.</summary>
    private static object ActionOut(Store store, AuditAction a) => new
    {
        a.AuditActionId, a.AuditId, a.AuditActionTypeId, a.AuditorActionUserId, a.AuditeeActionUserId, a.AuditorActionDate, a.AuditeeActionDate,
        AuditActionType = store.AuditActionTypes.First(t => t.AuditActionTypeId == a.AuditActionTypeId),
        AuditorActionUser = UserOut(store, a.AuditorActionUserId),
        AuditeeActionUser = UserOut(store, a.AuditeeActionUserId),
        AuditActionItems = a.AuditActionItems.Select(i => new
        {
            i.AuditActionItemId, i.AuditActionItemFieldTypeId, i.AuditActionItemFieldCorrectionTypeId, i.AuditorRemarks, i.AuditeeRemarks,
            AuditActionItemFieldType = new
            {
                i.AuditActionItemFieldTypeId,
                Name = store.AuditActionItemFieldTypes.FirstOrDefault(t => t.AuditActionItemFieldTypeId == i.AuditActionItemFieldTypeId)?.Name ?? "",
            },
            AuditActionItemFieldCorrectionType = new
            {
                i.AuditActionItemFieldCorrectionTypeId,
                Name = store.AuditActionItemFieldCorrectionTypes.FirstOrDefault(t => t.AuditActionItemFieldCorrectionTypeId == i.AuditActionItemFieldCorrectionTypeId)?.Name ?? "",
            },
        }),
    };
}
