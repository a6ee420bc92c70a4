// Part of the stand-in for the back-end API that the client calls (in-memory data).
// The one place where the store's start-up data is made. All dates are UTC and fixed.
namespace ControlledGoods.Api;

public partial class Store
{
    private static DateTime D(int y, int m, int d, int h = 9, int min = 0) => new(y, m, d, h, min, 0, DateTimeKind.Utc);

    private void Seed()
    {
        // ---- users: domain "cg", password "Passw0rd!" for all ----
        User NewUser(int id, string login, string first, string last, params string[] roles) => new()
        {
            UserId = id, UserTypeName = "Employee", LoginName = login, Domain = "cg",
            EmailAddresses = $"{login}@cg.example", FirstName = first, LastName = last,
            EmployeeId = $"E{1000 + id}", Password = "Passw0rd!", Roles = [.. roles],
            DateCreatedUtc = D(2024, 1, id), LastUpdatedUtc = D(2024, 6, id),
        };
        Users.AddRange(
        [
            NewUser(1, "admin", "Ada", "Admin", "CTRLGOODS_DATAENTRY_PERM", "CTRLGOODS_BIZOPSANALYST_PERM",
                "CTRLGOODS_AUDITOR_PERM", "CTRLGOODS_REGULATIONADMIN_PERM", "CTRLGOODS_REGULATIONMGMT_APPROVE"),
            NewUser(2, "reader", "Rita", "Reader", "CTRLGOODS_READONLY_PERM"),
            NewUser(3, "auditor", "Otto", "Auditor", "CTRLGOODS_AUDITOR_PERM"),
            NewUser(4, "researcher", "Rosa", "Researcher", "CTRLGOODS_DATAENTRY_PERM"),
            NewUser(5, "analyst", "Anil", "Analyst", "CTRLGOODS_BIZOPSANALYST_PERM", "CTRLGOODS_DATAENTRY_PERM"),
        ]);

        // ---- lookups ----
        Languages.AddRange([new() { LanguageId = 1, EnglishName = "English" }, new() { LanguageId = 2, EnglishName = "French" },
            new() { LanguageId = 3, EnglishName = "German" }, new() { LanguageId = 4, EnglishName = "Spanish" }]);
        AdministrativeUnits.AddRange([new() { AdministrativeUnitId = 1, Name = "European Union" },
            new() { AdministrativeUnitId = 2, Name = "United Kingdom" }, new() { AdministrativeUnitId = 3, Name = "United States" }]);
        IdentificationTypes.AddRange([new() { IdentificationTypeId = 1, ShortName = "HS" },
            new() { IdentificationTypeId = 2, ShortName = "ECCN" }, new() { IdentificationTypeId = 3, ShortName = "CAS" }]);
        LicenseIssuingAgencies.AddRange([new() { LicenseIssuingAgencyId = 1, Name = "Export Licensing Office" },
            new() { LicenseIssuingAgencyId = 2, Name = "Defence Trade Office" }]);
        LicenseTypes.AddRange([new() { LicenseTypeId = 1, LicenseIssuingAgencyId = 1, Name = "Individual Export Licence" },
            new() { LicenseTypeId = 2, LicenseIssuingAgencyId = 1, Name = "General Export Authorisation" },
            new() { LicenseTypeId = 3, LicenseIssuingAgencyId = 2, Name = "Munitions Export Permit" }]);
        Products.AddRange([new() { ProductId = 1, Name = "Microcontroller" }, new() { ProductId = 2, Name = "FPGA" },
            new() { ProductId = 3, Name = "Signal processor" }, new() { ProductId = 4, Name = "Shotgun" },
            new() { ProductId = 5, Name = "Carbon fibre prepreg" }, new() { ProductId = 6, Name = "Vacuum tube", IsDeleted = true }]);
        Keywords.AddRange([new() { KeywordId = 1, Name = "integrated circuit" }, new() { KeywordId = 2, Name = "radiation hardened" },
            new() { KeywordId = 3, Name = "semiconductor" }, new() { KeywordId = 4, Name = "firearm" },
            new() { KeywordId = 5, Name = "composite" }]);

        // ---- regulations: 1-3 active (3 not visible), 4 inactive, 5 inactive and deleted ----
        Regulations.AddRange(
        [
            new()
            {
                RegulationId = 1, Name = "Dual-Use Goods Regulation", RegulationReference = "DUGR",
                SourceUrl = "https://regs.example/dugr", Description = "Controls on the export of dual-use items.",
                ImplementedDate = D(2021, 9, 9), ModifiedDate = D(2025, 1, 10), AdministrativeUnitId = 1,
                IsActive = true, IsAdminApproved = true, IsVisible = true,
                ScraperJobName = "dugr-scraper", LastScrapedContentDate = D(2025, 3, 1), LastSyncDate = D(2025, 3, 1, 10),
                RegulationAlias = [new() { RegulationAliasId = 1, NameAlias = "Règlement biens à double usage", LanguageId = 2 },
                    new() { RegulationAliasId = 2, NameAlias = "Dual-Use-Verordnung", LanguageId = 3 }],
                RegulationCategories = [new() { RegulationCategoryId = 1, RegulationId = 1, Identifier = "1", Name = "Special materials" },
                    new() { RegulationCategoryId = 2, RegulationId = 1, Identifier = "3", Name = "Electronics" },
                    new() { RegulationCategoryId = 3, RegulationId = 1, Identifier = "5", Name = "Telecommunications" }],
            },
            new()
            {
                RegulationId = 2, Name = "Military Goods List", RegulationReference = "MGL",
                SourceUrl = "https://regs.example/mgl", Description = "Goods and technology designed for military use.",
                ImplementedDate = D(2019, 4, 1), ModifiedDate = D(2024, 11, 20), AdministrativeUnitId = 2,
                IsActive = true, IsAdminApproved = true, IsVisible = true,
                ScraperJobName = "mgl-scraper", LastScrapedContentDate = D(2025, 2, 14), LastSyncDate = D(2025, 2, 14, 10),
                RegulationAlias = [new() { RegulationAliasId = 3, NameAlias = "Lista de material militar", LanguageId = 4 }],
                RegulationCategories = [new() { RegulationCategoryId = 4, RegulationId = 2, Identifier = "ML1", Name = "Small arms" },
                    new() { RegulationCategoryId = 5, RegulationId = 2, Identifier = "ML2", Name = "Large calibre weapons" }],
            },
            new()
            {
                RegulationId = 3, Name = "Chemical Precursors Order", RegulationReference = "CPO",
                SourceUrl = "https://regs.example/cpo", Description = "Precursor chemicals subject to licensing.",
                ImplementedDate = D(2022, 1, 1), ModifiedDate = D(2024, 7, 1), AdministrativeUnitId = 3,
                IsActive = true, IsAdminApproved = true, IsVisible = false,
                ScraperJobName = "cpo-scraper", LastScrapedContentDate = D(2025, 1, 20), LastSyncDate = D(2025, 1, 21),
                ScraperSyncError = "Timeout while fetching the source page.",
                RegulationCategories = [new() { RegulationCategoryId = 6, RegulationId = 3, Identifier = "C1", Name = "Schedule 1 chemicals" }],
            },
            new()
            {
                RegulationId = 4, Name = "Nuclear Supplies Schedule", RegulationReference = "NSS",
                SourceUrl = "https://regs.example/nss", Description = "Draft schedule awaiting approval.",
                ModifiedDate = D(2024, 12, 5), AdministrativeUnitId = 1,
                RegulationAlias = [new() { RegulationAliasId = 4, NameAlias = "Liste des fournitures nucléaires", LanguageId = 2 }],
                RegulationCategories = [new() { RegulationCategoryId = 7, RegulationId = 4, Identifier = "0", Name = "Nuclear materials" }],
            },
            new()
            {
                RegulationId = 5, Name = "Legacy Export Order", RegulationReference = "LEO",
                SourceUrl = "https://regs.example/leo", Description = "Superseded order, kept for history.",
                ImplementedDate = D(2010, 1, 1), ModifiedDate = D(2015, 6, 1), EndedDate = D(2020, 12, 31), AdministrativeUnitId = 2,
                IsAdminApproved = true, IsDeleted = true,
            },
        ]);

        // ---- goods: 1 "3.A" > 2 "3.A.1" > 3 "3.A.1.a", 1 > 4 "3.A.2"; 5 "1.C"; 6 "ML1"; 7 deleted ----
        T Stamp<T>(T item, DateTime created, string by = "researcher") where T : Auditable
        {
            item.DateCreatedUtc = created; item.LastUpdatedUtc = created.AddDays(3);
            item.CreatedByUserName = by; item.UpdatedByUserName = by;
            return item;
        }
        Good NewGood(int id, int? parent, short reg, short cat, string annex, string section, string reference, string text, DateTime created) =>
            Stamp(new Good
            {
                GoodId = id, ParentGoodId = parent, RegulationId = reg, RegulationCategoryId = cat,
                GoodTextReferenceAnnex = annex, GoodTextReferenceSection = section, GoodTextReference = reference, GoodText = text,
            }, created);

        var g1 = NewGood(1, null, 1, 2, "3", "A", "3.A", "Electronic systems, equipment and components.", D(2024, 2, 1));
        g1.Notes = "Root entry of the electronics category.";
        g1.GoodAliases = [Stamp(new GoodAlias { GoodAliasId = 1, GoodAliasText = "Systèmes électroniques", NotesAlias = "French title", LanguageId = 2 }, D(2024, 2, 2)),
            Stamp(new GoodAlias { GoodAliasId = 2, GoodAliasText = "Elektronische Systeme", LanguageId = 3 }, D(2024, 2, 2))];
        g1.GoodIdentifications = [Stamp(new GoodIdentification { GoodIdentificationId = 1, IdentifierCode = "8542.31", IdentificationTypeId = 1 }, D(2024, 2, 2)),
            Stamp(new GoodIdentification { GoodIdentificationId = 2, IdentifierCode = "3A001", IdentificationTypeId = 2 }, D(2024, 2, 2))];
        g1.GoodLicenses = [Stamp(new GoodLicense { GoodLicenseId = 1, Requirements = "Individual licence for all destinations.", LicenseTypeId = 1, LicenseIssuingAgencyId = 1, AdministrativeUnitId = 1 }, D(2024, 2, 3)),
            Stamp(new GoodLicense { GoodLicenseId = 2, Requirements = "General authorisation for listed partners.", LicenseTypeId = 2, LicenseIssuingAgencyId = 1, AdministrativeUnitId = 1 }, D(2024, 2, 3))];
        g1.GoodProducts = [Stamp(new GoodProduct { GoodProductId = 1, ProductId = 1 }, D(2024, 2, 4)),
            Stamp(new GoodProduct { GoodProductId = 2, ProductId = 2 }, D(2024, 2, 4)),
            Stamp(new GoodProduct { GoodProductId = 3, ProductId = 3, IsActive = false }, D(2024, 2, 4))];
        g1.GoodKeywords = [Stamp(new GoodKeyword { GoodKeywordId = 1, KeywordId = 1 }, D(2024, 2, 4)),
            Stamp(new GoodKeyword { GoodKeywordId = 2, KeywordId = 3 }, D(2024, 2, 4))];
        g1.GoodSourceUrls = [Stamp(new GoodSourceUrl { GoodSourceUrlId = 1, SourceUrl = "https://regs.example/dugr#3A", IsActive = true }, D(2024, 2, 5)),
            Stamp(new GoodSourceUrl { GoodSourceUrlId = 2, SourceUrl = "https://archive.example/dugr-2021#3A" }, D(2024, 2, 5))];

        var g2 = NewGood(2, 1, 1, 2, "3", "1", "3.A.1", "General purpose integrated circuits.", D(2024, 2, 10));
        g2.GoodIdentifications = [Stamp(new GoodIdentification { GoodIdentificationId = 3, IdentifierCode = "3A001.a", IdentificationTypeId = 2 }, D(2024, 2, 10))];
        g2.GoodProducts = [Stamp(new GoodProduct { GoodProductId = 4, ProductId = 1 }, D(2024, 2, 10))];
        g2.GoodKeywords = [Stamp(new GoodKeyword { GoodKeywordId = 3, KeywordId = 1 }, D(2024, 2, 10))];

        var g3 = NewGood(3, 2, 1, 2, "3", "a", "3.A.1.a", "Integrated circuits rated as radiation hardened.", D(2024, 2, 12));
        g3.GoodKeywords = [Stamp(new GoodKeyword { GoodKeywordId = 4, KeywordId = 2 }, D(2024, 2, 12))];

        var g4 = NewGood(4, 1, 1, 2, "3", "2", "3.A.2", "General purpose electronic test equipment.", D(2024, 3, 1, 14));
        g4.GoodSourceUrls = [Stamp(new GoodSourceUrl { GoodSourceUrlId = 3, SourceUrl = "https://regs.example/dugr#3A2", IsActive = true }, D(2024, 3, 1))];

        var g5 = NewGood(5, null, 1, 1, "1", "C", "1.C", "Materials: composite structures and laminates.", D(2024, 3, 5));
        g5.GoodProducts = [Stamp(new GoodProduct { GoodProductId = 5, ProductId = 5 }, D(2024, 3, 5))];
        g5.GoodKeywords = [Stamp(new GoodKeyword { GoodKeywordId = 5, KeywordId = 5 }, D(2024, 3, 5))];
        g5.GoodIdentifications = [Stamp(new GoodIdentification { GoodIdentificationId = 4, IdentifierCode = "7440-44-0", IdentificationTypeId = 3 }, D(2024, 3, 5))];

        var g6 = NewGood(6, null, 2, 4, "", "ML1", "ML1", "Smooth-bore weapons with a calibre of less than 20 mm.", D(2024, 4, 2));
        g6.GoodLicenses = [Stamp(new GoodLicense { GoodLicenseId = 3, Requirements = "Permit per shipment.", LicenseTypeId = 3, LicenseIssuingAgencyId = 2, AdministrativeUnitId = 2 }, D(2024, 4, 2), "analyst")];
        g6.GoodProducts = [Stamp(new GoodProduct { GoodProductId = 6, ProductId = 4 }, D(2024, 4, 2), "analyst")];
        g6.GoodKeywords = [Stamp(new GoodKeyword { GoodKeywordId = 6, KeywordId = 4 }, D(2024, 4, 2), "analyst")];
        g6.GoodAliases = [Stamp(new GoodAlias { GoodAliasId = 3, GoodAliasText = "Armas de ánima lisa", LanguageId = 4 }, D(2024, 4, 2), "analyst")];

        var g7 = NewGood(7, null, 2, 5, "", "ML2", "ML2", "Withdrawn entry for large calibre weapons.", D(2024, 4, 10));
        g7.IsDeleted = true;
        g7.LastUpdatedUtc = D(2025, 2, 20);
        Goods.AddRange([g1, g2, g3, g4, g5, g6, g7]);

        // ---- regulation contents and alerts: 1 and 2 open, 3 and 4 reviewed ----
        RegulationContents.AddRange(
        [
            new() { RegulationContentId = 1, RegulationId = 1, ContentDate = D(2024, 11, 1), ContentText =
                "Article 1\nThis regulation sets controls on dual-use items.\nArticle 2\nAn authorisation is required for export.\nArticle 3\nAnnex I lists the items." },
            new() { RegulationContentId = 2, RegulationId = 1, ContentDate = D(2025, 1, 10), ContentText =
                "Article 1\nThis regulation sets controls on dual-use items and their brokering.\nArticle 2\nAn authorisation is required for export.\nArticle 3\nAnnex I lists the items.\nArticle 4\nMember states may extend the list." },
            new() { RegulationContentId = 3, RegulationId = 1, ContentDate = D(2025, 3, 1), ContentText =
                "Article 1\nThis regulation sets controls on dual-use items and their brokering.\nArticle 2\nAn individual or general authorisation is required for export.\nArticle 4\nMember states may extend the list.\nArticle 5\nTechnical assistance is also controlled." },
            new() { RegulationContentId = 4, RegulationId = 2, ContentDate = D(2024, 10, 1), ContentText =
                "ML1 Smooth-bore weapons\nML2 Large calibre weapons\nML3 Ammunition"
                + "\nML4 Bombs, torpedoes, rockets and missiles\nML5 Fire control equipment\nML6 Ground vehicles\nML7 Chemical agents\nML8 Energetic materials\nML9 Vessels of war\nML10 Aircraft\nML11 Electronic equipment\nML12 Kinetic energy weapon systems\nNote: components are included." },
            new() { RegulationContentId = 5, RegulationId = 2, ContentDate = D(2025, 2, 14), ContentText =
                "ML1 Smooth-bore weapons with a calibre of less than 20 mm\nML2 Large calibre weapons\nML3 Ammunition and fuze setting devices"
                + "\nML4 Bombs, torpedoes, rockets and missiles\nML5 Fire control equipment\nML6 Ground vehicles\nML7 Chemical agents\nML8 Energetic materials\nML9 Vessels of war\nML10 Aircraft, unmanned aerial vehicles and aero-engines\nML11 Electronic equipment\nML12 Kinetic energy weapon systems"
                + "\nML13 Armoured or protective equipment\nNote: components and accessories are included." },
            new() { RegulationContentId = 6, RegulationId = 3, ContentDate = D(2024, 6, 1), ContentText =
                "Schedule 1\nPrecursor A\nPrecursor B\nSchedule 2\nPrecursor C" },
            new() { RegulationContentId = 7, RegulationId = 3, ContentDate = D(2025, 1, 20), ContentText =
                "Schedule 1\nPrecursor A\nPrecursor B (all salts)\nSchedule 2\nPrecursor C\nPrecursor D" },
        ]);
        Alert NewAlert(int id, short reg, int prior, int current, string status, int? reviewer, DateTime created) => new()
        {
            RegulationAlertId = id, RegulationId = reg, PriorRegulationContentId = prior, CurrentRegulationContentId = current,
            AlertStatusType = status, IsReviewed = reviewer != null, ReviewedByUserId = reviewer,
            DateCreatedUtc = created, CreatedByUserId = 1, LastUpdatedUtc = reviewer != null ? created.AddDays(2) : created,
            UpdatedByUserId = reviewer ?? 1,
        };
        Alerts.AddRange(
        [
            NewAlert(1, 1, 2, 3, "Open", null, D(2025, 3, 1, 11)),
            NewAlert(2, 2, 4, 5, "Under Review", null, D(2025, 2, 14, 11)),
            NewAlert(3, 1, 1, 2, "Closed", 4, D(2025, 1, 10, 11)),
            NewAlert(4, 3, 6, 7, "Closed", 5, D(2025, 1, 20, 11)),
        ]);

        // ---- audit lookups (ids as the client uses them) ----
        AuditStatusTypes.AddRange(
        [
            new() { AuditStatusTypeId = 1, Name = "Open - Initial Audit Review" },
            new() { AuditStatusTypeId = 2, Name = "Open - Pending Researcher Review" },
            new() { AuditStatusTypeId = 3, Name = "Open - Final Audit Review" },
            new() { AuditStatusTypeId = 4, Name = "Open - Escalation" },
            new() { AuditStatusTypeId = 5, Name = "Closed - No Corrections Required", IsClosed = true },
            new() { AuditStatusTypeId = 6, Name = "Closed - Corrections Completed", IsClosed = true },
        ]);
        AuditEntityTypes.AddRange([new() { AuditEntityTypeId = 1, Name = "Good" }, new() { AuditEntityTypeId = 2, Name = "Good Deletion" },
            new() { AuditEntityTypeId = 3, Name = "Alert Submission" }]);
        AuditActionTypes.AddRange([new() { AuditActionTypeId = 1, Name = "Corrections Needed" }, new() { AuditActionTypeId = 2, Name = "Escalate" },
            new() { AuditActionTypeId = 3, Name = "No Actions Required" }]);
        AuditActionItemFieldTypes.AddRange([new() { AuditActionItemFieldTypeId = 1, Name = "Good Text" },
            new() { AuditActionItemFieldTypeId = 2, Name = "Good Text Reference" }, new() { AuditActionItemFieldTypeId = 3, Name = "Alias" },
            new() { AuditActionItemFieldTypeId = 4, Name = "Identifier" }, new() { AuditActionItemFieldTypeId = 5, Name = "License" },
            new() { AuditActionItemFieldTypeId = 6, Name = "Keyword" }, new() { AuditActionItemFieldTypeId = 7, Name = "Regulation Content" }]);
        AuditActionItemFieldCorrectionTypes.AddRange([new() { AuditActionItemFieldCorrectionTypeId = 1, Name = "Spelling" },
            new() { AuditActionItemFieldCorrectionTypeId = 2, Name = "Missing Data" }, new() { AuditActionItemFieldCorrectionTypeId = 3, Name = "Incorrect Data" },
            new() { AuditActionItemFieldCorrectionTypeId = 4, Name = "Formatting" }]);

        // ---- audits: goods at statuses 1-5, alerts at 1 and 6 ----
        Audit GoodAudit(int id, Good good, int entityType, int status, int auditee) => new()
        {
            AuditId = id, AuditEntityTypeId = entityType, EntityIdentifier = good.GoodId, AuditStatusTypeId = status,
            EntityDateUtc = good.LastUpdatedUtc, EntityAuditeeUserId = auditee,
            RegulationSourceUrl = Regulations.First(r => r.RegulationId == good.RegulationId).SourceUrl,
            EntityHtml = $"<h4>{good.GoodTextReference}</h4><p>{good.GoodText}</p>" + (good.IsDeleted ? "<p>Deleted.</p>" : ""),
        };
        Audit AlertAudit(int id, Alert alert, int status) => new()
        {
            AuditId = id, AuditEntityTypeId = 3, EntityIdentifier = alert.RegulationAlertId, AuditStatusTypeId = status,
            EntityDateUtc = alert.LastUpdatedUtc, EntityAuditeeUserId = alert.ReviewedByUserId ?? 1,
            RegulationSourceUrl = Regulations.First(r => r.RegulationId == alert.RegulationId).SourceUrl,
            EntityHtml = $"<p>Alert {alert.RegulationAlertId} reviewed and submitted.</p>",
        };
        AuditActionItem Item(int id, int field, int correction, string remarks, string? answer = null) => new()
        { AuditActionItemId = id, AuditActionItemFieldTypeId = field, AuditActionItemFieldCorrectionTypeId = correction, AuditorRemarks = remarks, AuditeeRemarks = answer };

        var a1 = GoodAudit(1, g1, 1, 1, 4);
        var a2 = GoodAudit(2, g2, 1, 2, 4);
        a2.AuditActions = [new() { AuditActionId = 1, AuditId = 2, AuditActionTypeId = 1, AuditorActionUserId = 3, AuditorActionDate = D(2025, 2, 20),
            AuditActionItems = [Item(1, 1, 1, "Spelling of 'integrated' in the good text."), Item(2, 4, 2, "ECCN identifier is missing a sub-item.")] }];
        var a3 = GoodAudit(3, g4, 1, 3, 4);
        a3.AuditActions = [new() { AuditActionId = 2, AuditId = 3, AuditActionTypeId = 1, AuditorActionUserId = 3, AuditorActionDate = D(2025, 2, 21),
            AuditeeActionUserId = 4, AuditeeActionDate = D(2025, 2, 24),
            AuditActionItems = [Item(3, 2, 4, "Reference should use a lower-case section.", "Checked against the source; section is correct.")] }];
        var a4 = GoodAudit(4, g6, 1, 4, 5);
        a4.AuditActions = [new() { AuditActionId = 3, AuditId = 4, AuditActionTypeId = 2, AuditorActionUserId = 3, AuditorActionDate = D(2025, 2, 25),
            AuditActionItems = [Item(4, 5, 3, "Licence type does not match the agency's current permit.")] }];
        var a5 = GoodAudit(5, g7, 2, 5, 5);
        a5.AuditActions = [new() { AuditActionId = 4, AuditId = 5, AuditActionTypeId = 3, AuditorActionUserId = 3, AuditorActionDate = D(2025, 2, 26) }];
        var a6 = AlertAudit(6, Alerts[2], 1);
        var a7 = AlertAudit(7, Alerts[3], 6);
        a7.AuditActions =
        [
            new() { AuditActionId = 5, AuditId = 7, AuditActionTypeId = 1, AuditorActionUserId = 3, AuditorActionDate = D(2025, 1, 25),
                AuditeeActionUserId = 5, AuditeeActionDate = D(2025, 1, 27),
                AuditActionItems = [Item(5, 7, 2, "The new precursor D was not reflected in the goods.", "Added to the goods list.")] },
            new() { AuditActionId = 6, AuditId = 7, AuditActionTypeId = 3, AuditorActionUserId = 3, AuditorActionDate = D(2025, 1, 28) },
        ];
        Audits.AddRange([a1, a2, a3, a4, a5, a6, a7]);
    }
}
