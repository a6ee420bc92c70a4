// Part of the stand-in for the back-end API that the client calls (in-memory data).
// Plain mutable records of the store, named after the members of the client's DTOs so that
// endpoints can project them directly.
namespace ControlledGoods.Api;

public class User
{
    public int UserId { get; set; }
    public string UserTypeName { get; set; } = "";
    public string LoginName { get; set; } = "";
    public string Domain { get; set; } = "";
    public string EmailAddresses { get; set; } = "";
    public string FirstName { get; set; } = "";
    public string LastName { get; set; } = "";
    public string EmployeeId { get; set; } = "";
    public string Password { get; set; } = "";
    public List<string> Roles { get; set; } = [];
    public DateTime DateCreatedUtc { get; set; }
    public DateTime LastUpdatedUtc { get; set; }
}

/// <summary>An edit lock; regulations, goods and audits each keep a list of them.</summary>
public class EntityLock
{
    public int LockId { get; set; }
    public string CreatedBy { get; set; } = "";
    public DateTime DateCreatedUtc { get; set; }
}

/// <summary>Created/updated stamps shown in the client's tooltips.</summary>
public abstract class Auditable
{
    public DateTime DateCreatedUtc { get; set; }
    public DateTime LastUpdatedUtc { get; set; }
    public string CreatedByUserName { get; set; } = "";
    public string UpdatedByUserName { get; set; } = "";
}

// ---- lookups ----
public class Language { public short LanguageId { get; set; } public string EnglishName { get; set; } = ""; }
public class AdministrativeUnit { public short AdministrativeUnitId { get; set; } public string Name { get; set; } = ""; }
public class IdentificationType { public short IdentificationTypeId { get; set; } public string ShortName { get; set; } = ""; }
public class LicenseIssuingAgency { public short LicenseIssuingAgencyId { get; set; } public string Name { get; set; } = ""; }
public class LicenseType { public short LicenseTypeId { get; set; } public short LicenseIssuingAgencyId { get; set; } public string Name { get; set; } = ""; }
public class Product { public int ProductId { get; set; } public string Name { get; set; } = ""; public bool IsDeleted { get; set; } }
public class Keyword { public int KeywordId { get; set; } public string Name { get; set; } = ""; public bool IsDeleted { get; set; } }

// ---- regulations ----
public class Regulation
{
    public short RegulationId { get; set; }
    public string Name { get; set; } = "";
    public string RegulationReference { get; set; } = "";
    public string SourceUrl { get; set; } = "";
    public string Description { get; set; } = "";
    public DateTime? ImplementedDate { get; set; }
    public DateTime? ModifiedDate { get; set; }
    public DateTime? EndedDate { get; set; }
    public short AdministrativeUnitId { get; set; }
    public bool IsActive { get; set; }
    public bool IsAdminApproved { get; set; }
    public bool IsVisible { get; set; }
    public bool IsDeleted { get; set; }
    public string? ScraperJobName { get; set; }
    public DateTime? LastScrapedContentDate { get; set; }
    public DateTime? LastSyncDate { get; set; }
    public string? ScraperSyncError { get; set; }
    public List<RegulationAlias> RegulationAlias { get; set; } = [];
    public List<RegulationCategory> RegulationCategories { get; set; } = [];
    public List<EntityLock> RegulationLocks { get; set; } = [];
}

public class RegulationAlias { public int RegulationAliasId { get; set; } public string NameAlias { get; set; } = ""; public short LanguageId { get; set; } }

public class RegulationCategory
{
    public short RegulationCategoryId { get; set; }
    public short RegulationId { get; set; }
    public string Identifier { get; set; } = "";
    public string Name { get; set; } = "";
}

/// <summary>One scraped text of a regulation; alerts compare two of them.</summary>
public class RegulationContent
{
    public int RegulationContentId { get; set; }
    public short RegulationId { get; set; }
    public string ContentText { get; set; } = "";
    public DateTime ContentDate { get; set; }
    public string? ContentFilePath { get; set; }
}

// ---- goods ----
public class Good : Auditable
{
    public int GoodId { get; set; }
    public int? ParentGoodId { get; set; }
    public string GoodText { get; set; } = "";
    public string GoodTextReference { get; set; } = "";        // full dotted reference, e.g. "3.A.1"
    public string GoodTextReferenceSection { get; set; } = ""; // last segment, e.g. "1"
    public string GoodTextReferenceAnnex { get; set; } = "";   // annex part, e.g. "3"
    public short RegulationId { get; set; }
    public short RegulationCategoryId { get; set; }
    public string? Notes { get; set; }
    public bool IsExcluded { get; set; }
    public bool IsDeleted { get; set; }
    public List<GoodAlias> GoodAliases { get; set; } = [];
    public List<GoodLicense> GoodLicenses { get; set; } = [];
    public List<GoodIdentification> GoodIdentifications { get; set; } = [];
    public List<GoodProduct> GoodProducts { get; set; } = [];
    public List<GoodKeyword> GoodKeywords { get; set; } = [];
    public List<GoodSourceUrl> GoodSourceUrls { get; set; } = [];
    public List<EntityLock> GoodLocks { get; set; } = [];
}

public class GoodAlias : Auditable { public int GoodAliasId { get; set; } public string GoodAliasText { get; set; } = ""; public string? NotesAlias { get; set; } public short LanguageId { get; set; } }
public class GoodLicense : Auditable { public int GoodLicenseId { get; set; } public string? Requirements { get; set; } public short LicenseTypeId { get; set; } public short LicenseIssuingAgencyId { get; set; } public short AdministrativeUnitId { get; set; } }
public class GoodIdentification : Auditable { public int GoodIdentificationId { get; set; } public string IdentifierCode { get; set; } = ""; public short IdentificationTypeId { get; set; } }
public class GoodProduct : Auditable { public int GoodProductId { get; set; } public int ProductId { get; set; } public bool IsActive { get; set; } = true; }
public class GoodKeyword : Auditable { public int GoodKeywordId { get; set; } public int KeywordId { get; set; } public bool IsActive { get; set; } = true; }
public class GoodSourceUrl : Auditable { public int GoodSourceUrlId { get; set; } public string SourceUrl { get; set; } = ""; public bool IsActive { get; set; } }

// ---- alerts ----
public class Alert
{
    public int RegulationAlertId { get; set; }
    public short RegulationId { get; set; }
    public int PriorRegulationContentId { get; set; }
    public int CurrentRegulationContentId { get; set; }
    public string AlertStatusType { get; set; } = "Open"; // "Open", "Under Review" or "Closed"
    public bool IsReviewed { get; set; }
    public int? ReviewedByUserId { get; set; }
    public int? IsLockedBy { get; set; }
    public bool IsDeleted { get; set; }
    public DateTime DateCreatedUtc { get; set; }
    public int CreatedByUserId { get; set; }
    public DateTime LastUpdatedUtc { get; set; }
    public int UpdatedByUserId { get; set; }
}

// ---- audits ----
public class AuditStatusType { public int AuditStatusTypeId { get; set; } public string Name { get; set; } = ""; public bool IsClosed { get; set; } }
public class AuditEntityType { public int AuditEntityTypeId { get; set; } public string Name { get; set; } = ""; }
public class AuditActionType { public int AuditActionTypeId { get; set; } public string Name { get; set; } = ""; }
public class AuditActionItemFieldType { public int AuditActionItemFieldTypeId { get; set; } public string Name { get; set; } = ""; }
public class AuditActionItemFieldCorrectionType { public int AuditActionItemFieldCorrectionTypeId { get; set; } public string Name { get; set; } = ""; }

public class Audit
{
    public int AuditId { get; set; }
    public int AuditEntityTypeId { get; set; }  // 1 Good, 2 Good Deletion, 3 Alert Submission
    public int EntityIdentifier { get; set; }   // a good id or an alert id
    public string EntityHtml { get; set; } = "";
    public DateTime EntityDateUtc { get; set; }
    public string RegulationSourceUrl { get; set; } = "";
    public int EntityAuditeeUserId { get; set; }
    public int AuditStatusTypeId { get; set; }
    public List<AuditAction> AuditActions { get; set; } = [];
    public List<EntityLock> AuditLocks { get; set; } = [];
}

public class AuditAction
{
    public int AuditActionId { get; set; }
    public int AuditId { get; set; }
    public int AuditActionTypeId { get; set; }  // 1 Corrections Needed, 2 Escalate, 3 No Actions Required
    public int AuditorActionUserId { get; set; }
    public DateTime AuditorActionDate { get; set; }
    public int? AuditeeActionUserId { get; set; }
    public DateTime? AuditeeActionDate { get; set; }
    public List<AuditActionItem> AuditActionItems { get; set; } = [];
}

public class AuditActionItem
{
    public int AuditActionItemId { get; set; }
    public int AuditActionItemFieldTypeId { get; set; }
    public int AuditActionItemFieldCorrectionTypeId { get; set; }
    public string AuditorRemarks { get; set; } = "";
    public string? AuditeeRemarks { get; set; }
}
