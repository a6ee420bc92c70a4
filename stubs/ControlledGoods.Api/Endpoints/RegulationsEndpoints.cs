// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.Security.Claims;
using ControlledGoods.App.Services;

namespace ControlledGoods.Api;

public static class RegulationsEndpoints
{
    /// <summary>The client's search column tokens and the values each one searches.</summary>
    private static readonly Dictionary<string, Func<Regulation, string?>> SearchColumns = new()
    {
        ["RegulationName"] = r => r.Name,
        ["RegulationAbbreviation"] = r => r.RegulationReference,
        ["SourceUrl"] = r => r.SourceUrl,
        ["Description"] = r => r.Description,
    };

    public static void MapRegulationsEndpoints(this WebApplication app)
    {
        app.MapGet("/api/Regulations/GetRegulationTileData", (Store store) => new
        {
            RegulationCount = store.Regulations.Count(r => r.IsActive && !r.IsDeleted),
            LastScrapedDate = store.Regulations.Max(r => r.LastScrapedContentDate),
        });

        // Unit null or 0 means all units; no search text, or no columns, means no text filter.
        app.MapGet("/api/Regulations/GetRegulations", (Store store, int? administrativeUnitId, string? searchFor, string? columnsToInclude, bool? isActive) =>
        {
            var columns = string.IsNullOrEmpty(columnsToInclude)
                ? SearchColumns.Values.ToList()
                : columnsToInclude.Split(',').Where(SearchColumns.ContainsKey).Select(c => SearchColumns[c]).ToList();
            return store.Regulations
                .Where(r => !r.IsDeleted)
                .Where(r => administrativeUnitId is null or 0 || r.AdministrativeUnitId == administrativeUnitId)
                .Where(r => isActive == null || r.IsActive == isActive)
                .Where(r => string.IsNullOrEmpty(searchFor) || columns.Any(c => c(r)?.Contains(searchFor, StringComparison.OrdinalIgnoreCase) == true))
                .Select(r => new SearchRegulationVm
                {
                    RegulationId = r.RegulationId, Name = r.Name, RegulationReference = r.RegulationReference, SourceUrl = r.SourceUrl,
                    Description = r.Description, ImplementedDate = r.ImplementedDate, ModifiedDate = r.ModifiedDate, EndedDate = r.EndedDate,
                    AdministrativeUnitId = r.AdministrativeUnitId,
                    AdministrativeUnitName = store.AdministrativeUnits.FirstOrDefault(u => u.AdministrativeUnitId == r.AdministrativeUnitId)?.Name,
                    IsActive = r.IsActive, ScraperJobName = r.ScraperJobName, LastScrapedContentDate = r.LastScrapedContentDate,
                    LastSyncDate = r.LastSyncDate, ScraperSyncError = r.ScraperSyncError,
                    RegulationAlias = Aliases(store, r),
                    RegulationLocks = Locks.Current(r.RegulationLocks).Select(l => new RegulationLockDto
                    {
                        RegulationLockId = l.LockId, RegulationId = r.RegulationId, DateCreatedUtc = l.DateCreatedUtc, CreatedBy = l.CreatedBy,
                    }).ToList(),
                });
        });

        app.MapGet("/api/Regulations/GetRegulation", (Store store, int id) =>
            store.Regulations.FirstOrDefault(r => r.RegulationId == id) is { } r
                ? Results.Ok(new SingleRegulationVm
                {
                    RegulationId = r.RegulationId, Name = r.Name, RegulationReference = r.RegulationReference, SourceUrl = r.SourceUrl,
                    Description = r.Description, ImplementedDate = r.ImplementedDate, ModifiedDate = r.ModifiedDate, EndedDate = r.EndedDate,
                    AdministrativeUnitId = r.AdministrativeUnitId, IsActive = r.IsActive, IsAdminApproved = r.IsAdminApproved, IsVisible = r.IsVisible,
                    ScraperJobName = r.ScraperJobName, LastScrapedContentDate = r.LastScrapedContentDate, LastSyncDate = r.LastSyncDate,
                    ScraperSyncError = r.ScraperSyncError, RegulationAlias = Aliases(store, r), RegulationCategories = Categories(r),
                })
                : Results.NotFound());

        app.MapGet("/api/Regulations/GetRegulationNames", (Store store) => store.Regulations.Select(r => new RegulationNamesDto
        {
            RegulationId = r.RegulationId, Name = r.Name, RegulationReference = r.RegulationReference,
            IsActive = r.IsActive, IsDeleted = r.IsDeleted, IsVisible = r.IsVisible,
        }));

        app.MapGet("/api/Regulations/GetAllRegulations", (Store store) => store.Regulations.Where(r => !r.IsDeleted).Select(r => new RegulationVm
        {
            RegulationId = r.RegulationId, Name = r.Name, RegulationReference = r.RegulationReference, SourceUrl = r.SourceUrl,
            Description = r.Description, ImplementedDate = r.ImplementedDate, ModifiedDate = r.ModifiedDate, EndedDate = r.EndedDate,
            AdministrativeUnitId = r.AdministrativeUnitId, IsActive = r.IsActive, IsAdminApproved = r.IsAdminApproved, IsVisible = r.IsVisible,
            RegulationAlias = Aliases(store, r), RegulationCategories = Categories(r),
        }));

        app.MapPost("/api/Regulations/AddRegulation", (Store store, RegulationVm body) =>
        {
            lock (store.Regulations)
            {
                var regulation = new Regulation { RegulationId = (short)(store.Regulations.Max(r => r.RegulationId) + 1) };
                Apply(store, regulation, body.Name, body.RegulationReference, body.SourceUrl, body.Description, body.ImplementedDate, body.ModifiedDate,
                    body.EndedDate, body.AdministrativeUnitId, body.IsActive, body.IsAdminApproved, body.IsVisible, body.RegulationAlias, body.RegulationCategories);
                store.Regulations.Add(regulation);
            }
            return Results.Ok();
        });

        // The lists are the whole new state: rows with id 0 are added, missing rows are removed.
        app.MapPost("/api/Regulations/UpdateRegulation", (Store store, ClaimsPrincipal user, SingleRegulationVm body) =>
        {
            lock (store.Regulations)
            {
                var regulation = store.Regulations.FirstOrDefault(r => r.RegulationId == body.RegulationId);
                if (regulation == null)
                {
                    return Results.NotFound();
                }
                if (Locks.Current(regulation.RegulationLocks).Any(l => l.CreatedBy != user.LoginName()))
                {
                    return Results.Conflict();
                }
                Apply(store, regulation, body.Name, body.RegulationReference, body.SourceUrl, body.Description, body.ImplementedDate, body.ModifiedDate,
                    body.EndedDate, body.AdministrativeUnitId, body.IsActive, body.IsAdminApproved, body.IsVisible, body.RegulationAlias, body.RegulationCategories);
            }
            return Results.Ok();
        });

        app.MapLockEndpoints("Regulations", "Regulation", "regulationId", (store, id) => store.Regulations.FirstOrDefault(r => r.RegulationId == id)?.RegulationLocks);

        // False when another category of the same regulation has this identifier with another name.
        app.MapPost("/api/RegulationCategories/IsCategoryNameValid", (Store store, RegulationCategoryVm body) =>
            !store.Regulations.Where(r => r.RegulationId == body.RegulationId).SelectMany(r => r.RegulationCategories)
                .Any(c => c.RegulationCategoryId != body.RegulationCategoryId && c.Identifier == body.Identifier && c.Name != body.Name));

        app.MapGet("/api/RegulationCategories/IsCategoryInUse", (Store store, int? categoryId) =>
            store.Goods.Any(g => g.RegulationCategoryId == categoryId));

        app.MapGet("/api/RegulationCategories/GetCategories", (Store store, int regulationId) =>
            store.Regulations.Where(r => r.RegulationId == regulationId).SelectMany(Categories));

        app.MapGet("/api/AdministrativeUnits/GetAdministrative", (Store store) => store.AdministrativeUnits);

        app.MapGet("/api/Languages/GetLanguages", (Store store) => store.Languages);
    }

    private static List<RegulationAliasDto> Aliases(Store store, Regulation r) => r.RegulationAlias.Select(a =>
    {
        var language = store.Languages.First(l => l.LanguageId == a.LanguageId);
        return new RegulationAliasDto
        {
            RegulationAliasId = a.RegulationAliasId, NameAlias = a.NameAlias, LanguageId = a.LanguageId, EnglishName = language.EnglishName,
            Language = new LanguageVm { LanguageId = language.LanguageId, EnglishName = language.EnglishName },
        };
    }).ToList();

    private static List<RegulationCategoryVm> Categories(Regulation r) => r.RegulationCategories.Select(c => new RegulationCategoryVm
    {
        RegulationCategoryId = c.RegulationCategoryId, RegulationId = c.RegulationId, Identifier = c.Identifier, Name = c.Name,
    }).ToList();

    /// <summary>Writes the editable fields; new aliases and categories (id 0) get the next free ids.</summary>
    private static void Apply(Store store, Regulation r, string name, string reference, string sourceUrl, string description,
        DateTime? implemented, DateTime? modified, DateTime? ended, short unitId, bool isActive, bool isAdminApproved, bool isVisible,
        ICollection<RegulationAliasDto>? aliases, ICollection<RegulationCategoryVm>? categories)
    {
        int nextAliasId = store.Regulations.SelectMany(x => x.RegulationAlias).Select(a => a.RegulationAliasId).DefaultIfEmpty().Max();
        int nextCategoryId = store.Regulations.SelectMany(x => x.RegulationCategories).Select(c => (int)c.RegulationCategoryId).DefaultIfEmpty().Max();
        (r.Name, r.RegulationReference, r.SourceUrl, r.Description) = (name, reference, sourceUrl, description);
        (r.ImplementedDate, r.ModifiedDate, r.EndedDate, r.AdministrativeUnitId) = (implemented, modified, ended, unitId);
        (r.IsActive, r.IsAdminApproved, r.IsVisible) = (isActive, isAdminApproved, isVisible);
        r.RegulationAlias = (aliases ?? []).Select(a => new RegulationAlias
        {
            RegulationAliasId = a.RegulationAliasId != 0 ? a.RegulationAliasId : ++nextAliasId, NameAlias = a.NameAlias, LanguageId = a.LanguageId,
        }).ToList();
        r.RegulationCategories = (categories ?? []).Select(c => new RegulationCategory
        {
            RegulationCategoryId = c.RegulationCategoryId != 0 ? c.RegulationCategoryId : (short)++nextCategoryId,
            RegulationId = r.RegulationId, Identifier = c.Identifier, Name = c.Name,
        }).ToList();
    }
}
