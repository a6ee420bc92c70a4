namespace ControlledGoods.App.Models;

/// <summary>
/// The goods list filters kept between visits to the list. PageNumber is one-based; 0 means no
/// page was saved.
/// </summary>
public class GoodSearchParameters
{
    public short RegulationId { get; set; }

    public string? SearchFor { get; set; }

    public List<string> SearchColumns { get; set; } = new List<string>();

    public ControlledGoods.App.Pages.Goods.Goods.DeletionStatusEnum SelectedDeletionStatus { get; set; }

    public int PageNumber { get; set; }
}

/// <summary>
/// One row of the alert queue grid.
/// </summary>
public class Alert
{
    public int AlertID { get; set; }

    public string RegulationName { get; set; } = string.Empty;

    public AlertStatus AlertStatus { get; set; }

    /// <summary>
    /// Not nullable: the grid's date column reads AlertDate.Date.
    /// </summary>
    public DateTime AlertDate { get; set; }

    public string ReviewedBy { get; set; } = string.Empty;

    public int? IsLockedBy { get; set; }

    public string AlertStatusType { get; set; } = string.Empty;

    public int ChangesDetected { get; set; }
}

/// <summary>
/// One row the auditor enters. Field and ErrorType hold the ids of the chosen field type and
/// correction type.
/// </summary>
public class AuditorActionGridRow
{
    public ActionNeeded ActionNeeded { get; set; }

    public string ActionNeededDescription => ActionNeeded switch
    {
        ActionNeeded.CorrectionsNeeded => "Corrections Needed",
        ActionNeeded.Escalate => "Escalate",
        ActionNeeded.NoActionsRequired => "No Actions Required",
        _ => string.Empty
    };

    public int Field { get; set; }

    public int ErrorType { get; set; }

    public string AuditorRemarks { get; set; } = string.Empty;
}

/// <summary>
/// One row of the audit item history grid, one per action item.
/// </summary>
public class AuditItemHistoryGridRow
{
    public string ActionNeeded { get; set; } = string.Empty;

    public string Field { get; set; } = string.Empty;

    public string ErrorType { get; set; } = string.Empty;

    public string AuditorRemarks { get; set; } = string.Empty;

    public DateTime AuditDate { get; set; }

    public string AuditShortDate => AuditDate.ToString("MM/dd/yyyy");

    public string Auditor { get; set; } = string.Empty;

    public string ResearcherRemarks { get; set; } = string.Empty;

    public DateTime? ResearcherAuditDate { get; set; }

    public string ResearcherAuditShortDate => ResearcherAuditDate?.ToString("MM/dd/yyyy") ?? string.Empty;

    public string Researcher { get; set; } = string.Empty;
}
