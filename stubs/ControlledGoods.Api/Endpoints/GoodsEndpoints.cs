// Part of the stand-in for the back-end API that the client calls (in-memory data).
using System.Security.Claims;
using ControlledGoods.App.Services;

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

        // regulationId 0 means every regulation. searchFor is looked for, ignoring case, in the
        // columns that columnsToInclude names; orderBy names the grid's columns.
        app.MapGet("/api/Goods/GetGoods", (Store store, int? regulationId, string? searchFor, string? columnsToInclude,
            bool? isDeleted, string? orderBy, int? top, int? skip) =>
        {
            string text = searchFor?.Trim() ?? "";
            var columns = (columnsToInclude ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            bool Has(string? value) => value?.Contains(text, StringComparison.OrdinalIgnoreCase) == true;
            var rows = store.Goods
                .Where(g => (regulationId is null or 0 || g.RegulationId == regulationId)
                    && (isDeleted == null || g.IsDeleted == isDeleted)
                    && (text == ""
                        || columns.Contains("GoodText") && Has(g.GoodText)
                        || columns.Contains("GoodAlias") && g.GoodAliases.Any(a => Has(a.GoodAliasText))
                        || columns.Contains("GoodIdentifier") && g.GoodIdentifications.Any(i => Has(i.IdentifierCode))
                        || columns.Contains("GoodKeyword") && g.GoodKeywords.Any(k => Has(store.Keywords.First(x => x.KeywordId == k.KeywordId).Name))))
                .Select(g => new
                {
                    Good = g,
                    g.GoodId,
                    g.GoodTextReference,
                    g.GoodText,
                    RegulationName = RegulationOf(store, g).Name,
                    g.IsDeleted,
                    CreatedDateLocalTime = g.DateCreatedUtc,
                    g.LastUpdatedUtc,
                });
            var (page, count) = GridQuery.Apply(rows, null, orderBy, skip, top);
            return new GoodsDto { Goods = page.Select(r => GoodRow(store, r.Good)).ToList(), Count = count };
        });

        // Products, keywords, aliases and source URLs come one page each; licences and
        // identifications come whole.
        app.MapGet("/api/Goods/GetGoodWithPagedChildRecords", (Store store, int id, int productSkip, int productTake,
            int keywordSkip, int keywordTake, int aliasSkip, int aliasTake, int sourceUrlSkip, int sourceUrlTake) =>
        {
            if (store.Goods.FirstOrDefault(g => g.GoodId == id) is not { } good)
            {
                return Results.NotFound();
            }
            var vm = GoodOut(store, good);
            var counts = new Dictionary<string, int>
            {
                ["GoodProducts"] = vm.GoodProducts.Count,
                ["GoodKeywords"] = vm.GoodKeywords.Count,
                ["GoodAliases"] = vm.GoodAliases.Count,
                ["GoodSourceUrls"] = vm.GoodSourceUrls.Count,
            };
            vm.GoodProducts = vm.GoodProducts.Skip(productSkip).Take(productTake).ToList();
            vm.GoodKeywords = vm.GoodKeywords.Skip(keywordSkip).Take(keywordTake).ToList();
            vm.GoodAliases = vm.GoodAliases.Skip(aliasSkip).Take(aliasTake).ToList();
            vm.GoodSourceUrls = vm.GoodSourceUrls.Skip(sourceUrlSkip).Take(sourceUrlTake).ToList();
            return Results.Ok(new GetGoodResult { GoodVm = vm, ChildEntityRecordCounts = counts });
        });

        app.MapGet("/api/Goods/GetGood", (Store store, int id) =>
            store.Goods.FirstOrDefault(g => g.GoodId == id) is { } good ? Results.Ok(GoodOut(store, good)) : Results.NotFound());

        // A reference is taken when another good of the regulation that is not deleted has it.
        app.MapPost("/api/Goods/IsGoodTextReferenceValid", (SingleGoodVm body, Store store) =>
            !store.Goods.Any(g => g.GoodId != body.GoodId && !g.IsDeleted && g.RegulationId == body.RegulationId
                && g.GoodTextReference == body.GoodTextReference));

        app.MapPost("/api/Goods/AddGood", (SingleGoodVm body, Store store, ClaimsPrincipal user) =>
        {
            var now = DateTime.UtcNow;
            var good = new Good
            {
                GoodId = (store.Goods.Max(g => (int?)g.GoodId) ?? 0) + 1,
                ParentGoodId = body.ParentGoodId,
                RegulationId = body.RegulationId,
                DateCreatedUtc = now,
                CreatedByUserName = user.LoginName(),
            };
            Apply(store, good, body, user.LoginName(), now);
            store.Goods.Add(good);
            return Results.Ok();
        });

        // A changed reference is carried on to every descendant, whose references start with it.
        app.MapPost("/api/Goods/UpdateGood", (SingleGoodVm body, Store store, ClaimsPrincipal user) =>
        {
            if (store.Goods.FirstOrDefault(g => g.GoodId == body.GoodId) is not { } good)
            {
                return Results.NotFound();
            }
            if (LockedByOther(good, user))
            {
                return Results.Conflict();
            }
            var now = DateTime.UtcNow;
            string oldReference = good.GoodTextReference;
            Apply(store, good, body, user.LoginName(), now);
            if (good.GoodTextReference != oldReference)
            {
                foreach (var child in Descendants(store, good).Where(c => c.GoodTextReference.StartsWith(oldReference + ".")))
                {
                    child.GoodTextReference = good.GoodTextReference + child.GoodTextReference[oldReference.Length..];
                    child.GoodTextReferenceAnnex = good.GoodTextReferenceAnnex;
                    child.LastUpdatedUtc = now;
                    child.UpdatedByUserName = user.LoginName();
                }
            }
            return Results.Ok();
        });

        app.MapGet("/api/Goods/GetChildGoodsCount", (Store store, int goodId) =>
            store.Goods.FirstOrDefault(g => g.GoodId == goodId) is { } good
                ? Results.Ok(Descendants(store, good).Count(g => !g.IsDeleted))
                : Results.NotFound());

        // A soft delete: the good and its descendants stay, marked deleted.
        app.MapPost("/api/Goods/DeleteGood", (Store store, int id, ClaimsPrincipal user) =>
        {
            if (store.Goods.FirstOrDefault(g => g.GoodId == id) is not { } good)
            {
                return Results.NotFound();
            }
            if (LockedByOther(good, user))
            {
                return Results.Conflict();
            }
            foreach (var deleted in Descendants(store, good).Prepend(good).Where(g => !g.IsDeleted))
            {
                deleted.IsDeleted = true;
                deleted.LastUpdatedUtc = DateTime.UtcNow;
                deleted.UpdatedByUserName = user.LoginName();
            }
            return Results.Ok();
        });

        app.MapLockEndpoints("Goods", "Good", "goodId", (store, id) => store.Goods.FirstOrDefault(g => g.GoodId == id)?.GoodLocks);

        app.MapGet("/api/IdentificationTypes/GetIdentificationTypes", (Store store) => store.IdentificationTypes);

        app.MapGet("/api/LicenseIssuingAgencies/GetLicenseIssuingAgencies", (Store store) => store.LicenseIssuingAgencies);

        app.MapGet("/api/LicenseTypes/GetLicenseTypes", (Store store) => store.LicenseTypes);
    }

    private static Regulation RegulationOf(Store store, Good good) => store.Regulations.First(r => r.RegulationId == good.RegulationId);

    private static bool LockedByOther(Good good, ClaimsPrincipal user) => Locks.Current(good.GoodLocks).Any(l => l.CreatedBy != user.LoginName());

    /// <summary>The good's child goods, their child goods, and so on.</summary>
    private static List<Good> Descendants(Store store, Good good) =>
        store.Goods.Where(g => g.ParentGoodId == good.GoodId).SelectMany(c => Descendants(store, c).Prepend(c)).ToList();

    /// <summary>
    /// Copies the client's record onto the good: its own fields and the six child lists, which
    /// replace the stored ones. A sent row with the id of a stored row keeps that row's created
    /// stamp, and stays as stored when nothing in it changed; new rows (id 0) get new ids.
    /// Products and keywords are named by the user and found, or added, by name.
    /// </summary>
    private static void Apply(Store store, Good good, SingleGoodVm body, string user, DateTime now)
    {
        good.GoodText = body.GoodText ?? "";
        good.GoodTextReference = body.GoodTextReference ?? "";
        good.GoodTextReferenceSection = body.GoodTextReferenceSection ?? "";
        good.GoodTextReferenceAnnex = body.GoodTextReferenceAnnex ?? "";
        // The category picked in the form travels as RegulationCategory; the id beside it may be stale.
        good.RegulationCategoryId = body.RegulationCategory?.RegulationCategoryId ?? (short)body.RegulationCategoryId;
        good.Notes = body.Notes;
        good.IsExcluded = body.IsExcluded;
        good.LastUpdatedUtc = now;
        good.UpdatedByUserName = user;

        var goods = store.Goods.Append(good).ToList();
        int aliasId = goods.SelectMany(g => g.GoodAliases).Max(x => (int?)x.GoodAliasId) ?? 0;
        int licenseId = goods.SelectMany(g => g.GoodLicenses).Max(x => (int?)x.GoodLicenseId) ?? 0;
        int identificationId = goods.SelectMany(g => g.GoodIdentifications).Max(x => (int?)x.GoodIdentificationId) ?? 0;
        int goodProductId = goods.SelectMany(g => g.GoodProducts).Max(x => (int?)x.GoodProductId) ?? 0;
        int goodKeywordId = goods.SelectMany(g => g.GoodKeywords).Max(x => (int?)x.GoodKeywordId) ?? 0;
        int sourceUrlId = goods.SelectMany(g => g.GoodSourceUrls).Max(x => (int?)x.GoodSourceUrlId) ?? 0;

        int ProductNamed(string? name)
        {
            name = name?.Trim() ?? "";
            var product = store.Products.FirstOrDefault(p => !p.IsDeleted && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (product == null)
            {
                product = new Product { ProductId = (store.Products.Max(p => (int?)p.ProductId) ?? 0) + 1, Name = name };
                store.Products.Add(product);
            }
            return product.ProductId;
        }

        int KeywordNamed(string? name)
        {
            name = name?.Trim() ?? "";
            var keyword = store.Keywords.FirstOrDefault(k => !k.IsDeleted && string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            if (keyword == null)
            {
                keyword = new Keyword { KeywordId = (store.Keywords.Max(k => (int?)k.KeywordId) ?? 0) + 1, Name = name };
                store.Keywords.Add(keyword);
            }
            return keyword.KeywordId;
        }

        T Row<T>(T? stored, T row, Func<T, object> fields) where T : Auditable
        {
            if (stored != null && fields(stored).Equals(fields(row)))
            {
                return stored;
            }
            row.DateCreatedUtc = stored?.DateCreatedUtc ?? now;
            row.CreatedByUserName = stored?.CreatedByUserName ?? user;
            row.LastUpdatedUtc = now;
            row.UpdatedByUserName = user;
            return row;
        }

        good.GoodAliases = (body.GoodAliases ?? []).Select(a => Row(good.GoodAliases.Find(x => a.GoodAliasId != 0 && x.GoodAliasId == a.GoodAliasId),
            new GoodAlias { GoodAliasId = a.GoodAliasId != 0 ? a.GoodAliasId : ++aliasId, GoodAliasText = a.GoodAliasText ?? "", NotesAlias = a.NotesAlias, LanguageId = a.LanguageId },
            x => (x.GoodAliasText, x.NotesAlias, x.LanguageId))).ToList();
        good.GoodLicenses = (body.GoodLicenses ?? []).Select(l => Row(good.GoodLicenses.Find(x => l.GoodLicenseId != 0 && x.GoodLicenseId == l.GoodLicenseId),
            new GoodLicense { GoodLicenseId = l.GoodLicenseId != 0 ? l.GoodLicenseId : ++licenseId, Requirements = l.Requirements, LicenseTypeId = l.LicenseTypeId, LicenseIssuingAgencyId = l.LicenseIssuingAgencyId, AdministrativeUnitId = l.AdministrativeUnitId },
            x => (x.Requirements, x.LicenseTypeId, x.LicenseIssuingAgencyId, x.AdministrativeUnitId))).ToList();
        good.GoodIdentifications = (body.GoodIdentifications ?? []).Select(i => Row(good.GoodIdentifications.Find(x => i.GoodIdentificationId != 0 && x.GoodIdentificationId == i.GoodIdentificationId),
            new GoodIdentification { GoodIdentificationId = i.GoodIdentificationId != 0 ? i.GoodIdentificationId : ++identificationId, IdentifierCode = i.IdentifierCode ?? "", IdentificationTypeId = i.IdentificationTypeId },
            x => (x.IdentifierCode, x.IdentificationTypeId))).ToList();
        good.GoodProducts = (body.GoodProducts ?? []).Select(p => Row(good.GoodProducts.Find(x => p.GoodProductId != 0 && x.GoodProductId == p.GoodProductId),
            new GoodProduct { GoodProductId = p.GoodProductId != 0 ? p.GoodProductId : ++goodProductId, ProductId = ProductNamed(p.Product?.Name), IsActive = p.IsActive },
            x => (x.ProductId, x.IsActive))).ToList();
        good.GoodKeywords = (body.GoodKeywords ?? []).Select(k => Row(good.GoodKeywords.Find(x => k.GoodKeywordId != 0 && x.GoodKeywordId == k.GoodKeywordId),
            new GoodKeyword { GoodKeywordId = k.GoodKeywordId != 0 ? k.GoodKeywordId : ++goodKeywordId, KeywordId = KeywordNamed(k.Keyword?.Name), IsActive = k.IsActive },
            x => (x.KeywordId, x.IsActive))).ToList();
        good.GoodSourceUrls = (body.GoodSourceUrls ?? []).Select(u => Row(good.GoodSourceUrls.Find(x => u.GoodSourceUrlId != 0 && x.GoodSourceUrlId == u.GoodSourceUrlId),
            new GoodSourceUrl { GoodSourceUrlId = u.GoodSourceUrlId != 0 ? u.GoodSourceUrlId : ++sourceUrlId, SourceUrl = u.SourceUrl ?? "", IsActive = u.IsActive },
            x => (x.SourceUrl, x.IsActive))).ToList();
    }

    /// <summary>A row of the goods grid, with the good's identifications and current locks.</summary>
    private static GoodDto GoodRow(Store store, Good good) => new()
    {
        GoodId = good.GoodId,
        ParentGoodId = good.ParentGoodId ?? 0,
        RegulationId = good.RegulationId,
        RegulationName = RegulationOf(store, good).Name,
        GoodText = good.GoodText,
        GoodTextReference = good.GoodTextReference,
        IsDeleted = good.IsDeleted,
        DateCreatedUtc = good.DateCreatedUtc,
        LastUpdatedUtc = good.LastUpdatedUtc,
        GoodIdentifications = good.GoodIdentifications.Select(IdentificationOut).ToList(),
        GoodLocks = Locks.Current(good.GoodLocks)
            .Select(l => new GoodLockDto { GoodLockId = l.LockId, GoodId = good.GoodId, DateCreatedUtc = l.DateCreatedUtc, CreatedBy = l.CreatedBy })
            .ToList(),
    };

    /// <summary>The whole good with its regulation, category, parent's text and every child record.</summary>
    private static SingleGoodVm GoodOut(Store store, Good good)
    {
        var regulation = RegulationOf(store, good);
        var category = regulation.RegulationCategories.FirstOrDefault(c => c.RegulationCategoryId == good.RegulationCategoryId);
        return new SingleGoodVm
        {
            GoodId = good.GoodId,
            ParentGoodId = good.ParentGoodId,
            ParentGoodText = store.Goods.FirstOrDefault(p => p.GoodId == good.ParentGoodId)?.GoodText,
            GoodText = good.GoodText,
            GoodTextReference = good.GoodTextReference,
            GoodTextReferenceSection = good.GoodTextReferenceSection,
            GoodTextReferenceAnnex = good.GoodTextReferenceAnnex,
            RegulationId = good.RegulationId,
            RegulationCategoryId = good.RegulationCategoryId,
            Notes = good.Notes,
            IsExcluded = good.IsExcluded,
            IsDeleted = good.IsDeleted,
            Regulation = new RegulationVm
            {
                RegulationId = regulation.RegulationId,
                Name = regulation.Name,
                RegulationReference = regulation.RegulationReference,
                SourceUrl = regulation.SourceUrl,
                AdministrativeUnitId = regulation.AdministrativeUnitId,
                IsActive = regulation.IsActive,
                IsAdminApproved = regulation.IsAdminApproved,
                IsVisible = regulation.IsVisible,
            },
            RegulationCategory = category == null ? null : new RegulationCategoryVm
            {
                RegulationCategoryId = category.RegulationCategoryId,
                RegulationId = category.RegulationId,
                Name = category.Name,
                Identifier = category.Identifier,
            },
            GoodAliases = good.GoodAliases.Select(a => Stamped(new GoodAliasVm
            {
                GoodAliasId = a.GoodAliasId, GoodAliasText = a.GoodAliasText, NotesAlias = a.NotesAlias, LanguageId = a.LanguageId,
            }, a)).ToList(),
            GoodLicenses = good.GoodLicenses.Select(l => Stamped(new GoodLicenseVm
            {
                GoodLicenseId = l.GoodLicenseId, Requirements = l.Requirements, LicenseTypeId = l.LicenseTypeId,
                LicenseIssuingAgencyId = l.LicenseIssuingAgencyId, AdministrativeUnitId = l.AdministrativeUnitId,
            }, l)).ToList(),
            GoodIdentifications = good.GoodIdentifications.Select(IdentificationOut).ToList(),
            GoodProducts = good.GoodProducts.Select(p => Stamped(new GoodProductVm
            {
                GoodProductId = p.GoodProductId, ProductId = p.ProductId, IsActive = p.IsActive,
                Product = store.Products.Where(x => x.ProductId == p.ProductId)
                    .Select(x => new ProductVm { ProductId = x.ProductId, Name = x.Name, IsDeleted = x.IsDeleted }).First(),
            }, p)).ToList(),
            GoodKeywords = good.GoodKeywords.Select(k => Stamped(new GoodKeywordVm
            {
                GoodKeywordId = k.GoodKeywordId, KeywordId = k.KeywordId, IsActive = k.IsActive,
                Keyword = store.Keywords.Where(x => x.KeywordId == k.KeywordId)
                    .Select(x => new KeywordVm { KeywordId = x.KeywordId, Name = x.Name, IsDeleted = x.IsDeleted }).First(),
            }, k)).ToList(),
            GoodSourceUrls = good.GoodSourceUrls.Select(u => Stamped(new GoodSourceUrlVm
            {
                GoodSourceUrlId = u.GoodSourceUrlId, SourceUrl = u.SourceUrl, IsActive = u.IsActive,
            }, u)).ToList(),
            DateCreatedUtc = good.DateCreatedUtc,
            LastUpdatedUtc = good.LastUpdatedUtc,
            CreatedByUserName = good.CreatedByUserName,
            UpdatedByUserName = good.UpdatedByUserName,
        };
    }

    private static GoodIdentificationVm IdentificationOut(GoodIdentification i) => Stamped(new GoodIdentificationVm
    {
        GoodIdentificationId = i.GoodIdentificationId, IdentifierCode = i.IdentifierCode, IdentificationTypeId = i.IdentificationTypeId,
    }, i);

    /// <summary>Copies the created/updated stamps of a stored row onto its DTO (matched by member name).</summary>
    private static T Stamped<T>(T dto, Auditable row)
    {
        foreach (var name in new[] { nameof(Auditable.DateCreatedUtc), nameof(Auditable.LastUpdatedUtc), nameof(Auditable.CreatedByUserName), nameof(Auditable.UpdatedByUserName) })
        {
            typeof(T).GetProperty(name)!.SetValue(dto, typeof(Auditable).GetProperty(name)!.GetValue(row));
        }
        return dto;
    }
}
