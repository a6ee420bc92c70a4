// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.Security.Claims;
using ControlledGoods.App.Services;
using DiffPlex.DiffBuilder;
using DiffPlex.DiffBuilder.Model;
using ChangeType = ControlledGoods.App.Services.ChangeType;
using DiffPiece = ControlledGoods.App.Services.DiffPiece;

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

        // The grid's filter and order name the columns of the client's alert row (AlertID,
        // AlertDate, ReviewedBy, ...), so they are applied to rows carrying those names.
        app.MapGet("/api/Alerts/GetAllAlerts", (Store store, string? filter, string? order, int? skip, int? take) =>
        {
            var rows = store.Alerts.Where(a => !a.IsDeleted).Select(a => ToDto(store, a)).Select(d => new
            {
                AlertID = d.RegulationAlertID, d.RegulationName, AlertDate = d.DateCreatedUtc, ReviewedBy = d.ReviewedUserName,
                isLockedBy = d.IsLockedBy, d.AlertStatusType, d.ChangesDetected, Dto = d,
            });
            var (page, totalCount) = GridQuery.Apply(rows, filter, order, skip, take);
            return new GetAlertsResultDto { Alerts = page.Select(r => r.Dto).ToList(), TotalCount = totalCount };
        });

        app.MapGet("/api/Alerts/GetAlert", (Store store, int id) =>
            store.Alerts.FirstOrDefault(a => a.RegulationAlertId == id && !a.IsDeleted) is { } alert
                ? Results.Ok(ToDto(store, alert))
                : Results.NotFound());

        app.MapGet("/api/Alerts/GetAlertContent", (Store store, int contentId) =>
        {
            var content = store.RegulationContents.FirstOrDefault(c => c.RegulationContentId == contentId);
            return content == null ? Results.NotFound() : Results.Ok(new AlertDto
            {
                RegulationContentID = content.RegulationContentId, RegulationID = content.RegulationId,
                Name = store.Regulations.FirstOrDefault(r => r.RegulationId == content.RegulationId)?.Name,
                ContentText = content.ContentText, ContentDate = content.ContentDate, ContentFilePath = content.ContentFilePath,
            });
        });

        // A side-by-side line diff; skip and take page both panes over the same rows.
        app.MapGet("/api/Alerts/GetAlertContentDiff", (Store store, int? oldContentId, int? newContentId, int? skip, int? take) =>
        {
            var oldContent = store.RegulationContents.FirstOrDefault(c => c.RegulationContentId == oldContentId);
            var newContent = store.RegulationContents.FirstOrDefault(c => c.RegulationContentId == newContentId);
            var model = Diff(oldContent, newContent);
            List<DiffPiece> Page(DiffPaneModel pane) =>
                pane.Lines.Skip(skip ?? 0).Take(take ?? int.MaxValue).Select(ToPiece).ToList();
            return new AlertContentDiff
            {
                OldContentDate = oldContent?.ContentDate ?? default, NewContentDate = newContent?.ContentDate ?? default,
                OldText = Page(model.OldText), NewText = Page(model.NewText),
                ChangeCount = ChangeCount(model), TotalLinesCount = model.NewText.Lines.Count,
            };
        });

        // Marks the alert reviewed by the caller and closes it, so it leaves the open alerts.
        app.MapPost("/api/Alerts/AlertReview", (Store store, AlertReviewDTO review, ClaimsPrincipal user) =>
        {
            var alert = store.Alerts.FirstOrDefault(a => a.RegulationAlertId == review.Id && !a.IsDeleted);
            if (alert == null)
            {
                return Results.NotFound();
            }
            int userId = store.Users.First(u => u.LoginName == user.LoginName()).UserId;
            alert.IsReviewed = true;
            alert.ReviewedByUserId = userId;
            alert.AlertStatusType = "Closed";
            alert.IsLockedBy = null;
            alert.LastUpdatedUtc = DateTime.UtcNow;
            alert.UpdatedByUserId = userId;
            return Results.Ok(true);
        });

        // The client sends the same body to lock and to unlock, so the call toggles the caller's
        // lock; false while another user holds it.
        app.MapPost("/api/Alerts/AlertLock", (Store store, AlertLockDTO alertLock, ClaimsPrincipal user) =>
        {
            var alert = store.Alerts.FirstOrDefault(a => a.RegulationAlertId == alertLock.Id && !a.IsDeleted);
            if (alert == null)
            {
                return Results.NotFound();
            }
            int userId = store.Users.First(u => u.LoginName == user.LoginName()).UserId;
            if (alert.IsLockedBy != null && alert.IsLockedBy != userId)
            {
                return Results.Ok(false);
            }
            alert.IsLockedBy = alert.IsLockedBy == null ? userId : null;
            return Results.Ok(true);
        });
    }

    private static SideBySideDiffModel Diff(RegulationContent? oldContent, RegulationContent? newContent) =>
        SideBySideDiffBuilder.Diff(oldContent?.ContentText ?? "", newContent?.ContentText ?? "");

    /// <summary>The rows of the diff that are not unchanged on both sides.</summary>
    private static int ChangeCount(SideBySideDiffModel model) =>
        model.NewText.Lines.Where((line, i) => line.Type != DiffPlex.DiffBuilder.Model.ChangeType.Unchanged
            || model.OldText.Lines[i].Type != DiffPlex.DiffBuilder.Model.ChangeType.Unchanged).Count();

    private static DiffPiece ToPiece(DiffPlex.DiffBuilder.Model.DiffPiece piece) => new()
    {
        Type = (ChangeType)(int)piece.Type, Position = piece.Position, Text = piece.Text,
        SubPieces = piece.SubPieces.Select(ToPiece).ToList(),
    };

    private static AlertsDto ToDto(Store store, Alert alert)
    {
        var regulation = store.Regulations.First(r => r.RegulationId == alert.RegulationId);
        string? UserName(int? id) => store.Users.FirstOrDefault(u => u.UserId == id) is { } u ? $"{u.FirstName} {u.LastName}" : null;
        var model = Diff(store.RegulationContents.FirstOrDefault(c => c.RegulationContentId == alert.PriorRegulationContentId),
            store.RegulationContents.FirstOrDefault(c => c.RegulationContentId == alert.CurrentRegulationContentId));
        return new AlertsDto
        {
            RegulationAlertID = alert.RegulationAlertId,
            PriorRegulationContentID = alert.PriorRegulationContentId,
            CurrentRegulationContentID = alert.CurrentRegulationContentId,
            IsReviewed = alert.IsReviewed,
            DateCreatedUtc = alert.DateCreatedUtc,
            RegulationName = regulation.Name,
            ReviewedUserName = UserName(alert.ReviewedByUserId),
            IsLockedBy = alert.IsLockedBy,
            IsLockedByUser = UserName(alert.IsLockedBy),
            AlertStatusType = alert.AlertStatusType,
            SourceUrl = regulation.SourceUrl,
            RegulationReference = regulation.RegulationReference,
            ChangesDetected = ChangeCount(model),
        };
    }
}
