// Part of the stand-in for the back-end API that the client calls (in-memory data).
namespace ControlledGoods.Api;

/// <summary>All data of the stand-in, held in memory for the life of the process (a singleton).</summary>
public partial class Store
{
    public List<User> Users { get; } = [];

    public List<Language> Languages { get; } = [];
    public List<AdministrativeUnit> AdministrativeUnits { get; } = [];
    public List<IdentificationType> IdentificationTypes { get; } = [];
    public List<LicenseIssuingAgency> LicenseIssuingAgencies { get; } = [];
    public List<LicenseType> LicenseTypes { get; } = [];
    public List<Product> Products { get; } = [];
    public List<Keyword> Keywords { get; } = [];

    public List<Regulation> Regulations { get; } = [];
    public List<RegulationContent> RegulationContents { get; } = [];
    public List<Good> Goods { get; } = [];
    public List<Alert> Alerts { get; } = [];

    public List<AuditStatusType> AuditStatusTypes { get; } = [];
    public List<AuditEntityType> AuditEntityTypes { get; } = [];
    public List<AuditActionType> AuditActionTypes { get; } = [];
    public List<AuditActionItemFieldType> AuditActionItemFieldTypes { get; } = [];
    public List<AuditActionItemFieldCorrectionType> AuditActionItemFieldCorrectionTypes { get; } = [];
    public List<Audit> Audits { get; } = [];

    public Store() => Seed();

    /// <summary>When an audit last changed: its entity date or its latest auditor or auditee action.</summary>
    public static DateTime LastUpdated(Audit audit) =>
        audit.AuditActions
            .SelectMany(a => new[] { a.AuditorActionDate, a.AuditeeActionDate ?? DateTime.MinValue })
            .Append(audit.EntityDateUtc)
            .Max();
}
