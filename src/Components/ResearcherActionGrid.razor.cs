using System.Linq.Expressions;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using Radzen.Blazor;

namespace ControlledGoods.App.Components;

/// <summary>
/// Represents an Actions section for the researcher review grid component. 
/// </summary>
public class ResearcherActionGrid : ComponentBase
{
    /// <summary>
    /// Gets the data context for the current audit
    /// </summary>
    [CascadingParameter]
    public required AuditViewModel AuditViewModel { get; set; }

    /// <summary>
    /// Gets the data context for a collection of action items
    /// </summary>
    public List<AuditActionItemViewModel> Actions { get; set; } = new();

    /// <summary>
    /// Gets or sets the dialog service used to show alerts
    /// </summary>
    [Inject]
    public required DialogService DialogService { get; set; }

    [Inject]
    public required NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Get/set the audit data service. Used for getting audit data
    /// </summary>
    [Inject]
    public required IAuditDataService AuditDataService { get; set; }

    /// <summary>
    /// Gets or sets the audit action data service
    /// </summary>
    [Inject]
    public required IAuditActionDataService AuditActionDataService { get; set; }

    /// <summary>
    /// Gets the template form for the component instance.
    /// </summary>
    private RadzenTemplateForm<List<AuditActionItemViewModel>> _templateForm;

    /// <summary>
    /// Gets the action data grid for the component instance.
    /// </summary>
    public required RadzenDataGrid<AuditActionItemViewModel> ActionGrid { get; set; }

    /// <summary>
    /// Handles the OnInitializedAsync lifecycle event and initializes the component asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous initialization operation.</returns>
    protected async override Task OnInitializedAsync()
    {
        // Get the most recent audit action data, including related items, for the current audit.
        var auditAction = await AuditActionDataService.GetMostRecentAuditActionAsync(AuditViewModel.AuditId);

        // Store the most recent audit action items in the Actions list.
        Actions = auditAction.AuditActionItems;
    }

    /// <summary>
    /// Handles the row render event to configure row attributes asynchronously.
    /// </summary>
    /// <param name="args">The event arguments containing row information.</param>
    private void RowRender(RowRenderEventArgs<AuditActionItemViewModel> args)
    {
        // Every row rendered is put into edit mode, so each item always shows its remarks editor
        // and the grid never has a read-only view to toggle back to.
        ActionGrid.EditRow(args.Data);
    }

    /// <summary>
    /// Programmatically submits the template form.
    /// </summary>
    public async Task SubmitForm() 
    { 
        // The reference is captured only after the first render, so a call made before then does
        // nothing instead of throwing.
        if (_templateForm != null)
        {
            // The form's validators run first. The rows the grid edits hold EditContexts of their own,
            // which IsValid validates; both checks always run, so every validator shows its message.
            if (_templateForm.EditContext.Validate() & ActionGrid.IsValid)
                await OnValidSubmit();
            else
                await OnInvalidSubmit(new FormInvalidSubmitEventArgs());
        }
    }

    /// <summary>
    /// Handles the event when an invalid validation is submitted by a user. 
    /// </summary>
    /// <param name="eventArgs">An <see cref="FormInvalidSubmitEventArgs"/> instance containing the event data.</param>
    public async Task OnInvalidSubmit(FormInvalidSubmitEventArgs eventArgs)
    {
        // Raised when any validator in the form fails, for example a remark shorter than 3
        // characters; nothing is saved.
        await DialogService.Alert("There are errors must be addressed before saving.", "Validation Errors");
    }

    /// <summary>
    /// Handles the event when a valid validation is submitted by a user.
    /// </summary>
    private async Task OnValidSubmit()
    {
        // This repeats the required check in code because a required validator is only rendered
        // while a remark is blank, so the form alone does not guarantee every row has text.
        bool anyEmptyResearcherRemarks = Actions.Any(a => string.IsNullOrWhiteSpace(a.ResearcherRemarks));
        if (anyEmptyResearcherRemarks)
        {
            // The alert content is rendered as HTML, so the markup here is displayed as a
            // formatted list.
            await DialogService.Alert("<div class='mb-2'>The following errors must be fixed before saving:</div>" +
                                                 "<div>" +
                                                    "<ul>" +
                                                        "<li> Researcher remarks are required</li>" +
                                                    "</ul>" +
                                                "</div>", "Validation Errors");
            // Stops before any server call, so neither the remarks nor the status are changed.
            return;
        }

        // Check if the user is a researcher for the current audit. Submission is not allowed since an audit researcher
        // cannot review their own audit.
        if (await AuditActionDataService.IsUserResearcher(AuditViewModel.ResearcherId))
        {
            // The researcher check runs after the remarks check, so a researcher with blank
            // remarks sees the remarks error first.
            await DialogService.Alert("You cannot submit a review for an audit item where you are listed as the researcher.", "Error");
            return;
        }

        // Save the researcher remarks for the current action items. Update the audit status type id to 3 (Open - Final 
        // Audit Review) and then navigate back to the Audit Pages/Audits index page.
        if (await AuditActionDataService.UpdateAuditActionResearcherRemarksAsync(Actions)
            && await AuditDataService.UpdateAuditStatusTypeIdAsync(AuditViewModel.AuditId, 3))
        {
            // The status is updated only after the remarks save reports success, and the success
            // alert appears only when both calls succeed.
            await DialogService.Alert("The Audit Item has been successfully submitted and the status updated to Open - Final Audit Review.", "Item Saved");
            // Navigation happens only on success; on failure the user stays on the grid with their
            // edits intact.
            NavigationManager.NavigateTo("/Audits");
        }
        else
            await DialogService.Alert("An error occurred updating the audit item.", "Error");
    }

    /// <summary>
    /// Builds the template form that holds the action grid.
    /// </summary>
    /// <param name="builder">The render tree builder.</param>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The form's Data is the same list the grid edits, so edits made in the grid are the
        // values checked and saved on submit.
        builder.OpenComponent<RadzenTemplateForm<List<AuditActionItemViewModel>>>(0);
        builder.AddComponentParameter(1, "Data", Actions);
        builder.AddComponentParameter(2, "InvalidSubmit", EventCallback.Factory.Create<FormInvalidSubmitEventArgs>(this, OnInvalidSubmit));
        builder.AddComponentParameter(3, "Submit", EventCallback.Factory.Create<List<AuditActionItemViewModel>>(this, OnValidSubmit));
        // The EditContext argument is ignored; the panel renders the same content on every pass.
        builder.AddAttribute(4, "ChildContent", (RenderFragment<EditContext>)(context => RenderPanel));
        // Captured so SubmitForm can trigger submission from outside the form.
        builder.AddComponentReferenceCapture(5, value => _templateForm = (RadzenTemplateForm<List<AuditActionItemViewModel>>)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the panel that wraps the action grid.
    /// </summary>
    /// <param name="builder">The render tree builder.</param>
    private void RenderPanel(RenderTreeBuilder builder)
    {
        // Sequence numbers restart at 0 here because this method builds a separate render
        // fragment.
        builder.OpenComponent<RadzenPanel>(0);
        builder.AddComponentParameter(1, "Style", "font-size: small;");
        builder.AddComponentParameter(2, "class", "mt-3 rz-shadow-0");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderActionGrid);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the action grid with every row in edit mode.
    /// </summary>
    /// <param name="builder">The render tree builder.</param>
    private void RenderActionGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenDataGrid<AuditActionItemViewModel>>(0);
        builder.AddComponentParameter(1, "AllowAlternatingRows", false);
        builder.AddComponentParameter(2, "AllowFiltering", false);
        builder.AddComponentParameter(3, "AllowPaging", false);
        builder.AddComponentParameter(4, "AllowSorting", false);
        builder.AddComponentParameter(5, "AllowColumnResize", true);
        // Multiple edit mode is needed so that RowRender can keep every row in edit mode at the
        // same time.
        builder.AddComponentParameter(6, "EditMode", DataGridEditMode.Multiple);
        // Paging is off, so every action item is rendered and edited on one page.
        builder.AddComponentParameter(7, "Data", Actions);
        builder.AddComponentParameter(8, "RowRender", (Action<RowRenderEventArgs<AuditActionItemViewModel>>)RowRender);
        builder.AddAttribute(9, "Columns", (RenderFragment)RenderColumns);
        // RowRender depends on this reference; it is assigned as the grid is built, before rows
        // render.
        builder.AddComponentReferenceCapture(10, value => ActionGrid = (RadzenDataGrid<AuditActionItemViewModel>)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the columns of the action grid.
    /// </summary>
    /// <param name="builder">The render tree builder.</param>
    private void RenderColumns(RenderTreeBuilder builder)
    {
        // The hidden id column keeps the key bound without displaying it.
        builder.OpenComponent<RadzenDataGridColumn<AuditActionItemViewModel>>(0);
        builder.AddComponentParameter(1, "Property", "AuditActionItemId");
        builder.AddComponentParameter(2, "Visible", false);
        builder.CloseComponent();

        // Each label column is given its own region sequence, so the nested numbers starting at 0
        // do not clash between columns.
        RenderLabelColumn(builder, 3, "Field", "Field", "100px", action => action.Field);
        RenderLabelColumn(builder, 4, "AuditorRemarks", "Auditor Remarks", "150px", action => action.AuditorRemarks);
        RenderLabelColumn(builder, 5, "AuditFormattedDate", "Audit Date", "100px", action => action.AuditFormattedDate);
        RenderLabelColumn(builder, 6, "Auditor", "Auditor", "100px", action => action.Auditor);
        RenderLabelColumn(builder, 7, "ErrorType", "Error Type", "150px", action => action.ErrorType);

        // Sequence numbers continue after the region sequences 3–7 so that they stay unique and
        // constant within this builder.
        builder.OpenComponent<RadzenDataGridColumn<AuditActionItemViewModel>>(8);
        builder.AddComponentParameter(9, "Property", "ResearcherRemarks");
        builder.AddComponentParameter(10, "Title", "Researcher Remarks");
        // Frozen on the right so the editable remarks column stays visible when the other columns
        // scroll horizontally.
        builder.AddComponentParameter(11, "Frozen", true);
        builder.AddComponentParameter(12, "FrozenPosition", FrozenColumnPosition.Right);
        builder.AddComponentParameter(13, "Width", "200px");
        builder.AddAttribute(14, "EditTemplate", (RenderFragment<AuditActionItemViewModel>)RenderResearcherRemarksEditor);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a read-only column that shows a label in edit mode.
    /// </summary>
    /// <param name="builder">The render tree builder.</param>
    /// <param name="sequence">The sequence number of the column region.</param>
    /// <param name="property">The bound property name.</param>
    /// <param name="title">The column title.</param>
    /// <param name="width">The column width.</param>
    /// <param name="text">Selects the label text for an action item.</param>
    private static void RenderLabelColumn(
        RenderTreeBuilder builder,
        int sequence,
        string property,
        string title,
        string width,
        Func<AuditActionItemViewModel, string> text)
    {
        // The region gives each column its own sequence scope, so one helper can be reused with
        // fixed numbers inside it.
        builder.OpenRegion(sequence);
        builder.OpenComponent<RadzenDataGridColumn<AuditActionItemViewModel>>(0);
        builder.AddComponentParameter(1, "Property", property);
        builder.AddComponentParameter(2, "Title", title);
        builder.AddComponentParameter(3, "Width", width);
        // Read-only fields use an EditTemplate because all rows are always in edit mode; without
        // it the column would have nothing to render.
        builder.AddAttribute(4, "EditTemplate", (RenderFragment<AuditActionItemViewModel>)(action => labelBuilder =>
        {
            labelBuilder.OpenComponent<RadzenLabel>(0);
            labelBuilder.AddComponentParameter(1, "Text", text(action));
            labelBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders the researcher remarks editor and its validators for an action item.
    /// </summary>
    /// <param name="action">The action item being edited.</param>
    /// <returns>The editor fragment.</returns>
    private RenderFragment RenderResearcherRemarksEditor(AuditActionItemViewModel action) => builder =>
    {
        builder.OpenComponent<RadzenTextArea>(0);
        // The validators below find this editor by this Name, so both must use the same string.
        builder.AddComponentParameter(1, "Name", "ResearcherRemarks");
        builder.AddComponentParameter(2, "Rows", 2);
        // The length is capped at 500 characters, and the validator below sets the minimum at 3.
        builder.AddComponentParameter(3, "MaxLength", (long?)500);
        builder.AddComponentParameter(4, "Style", "width: 100%; display: block;");
        builder.AddComponentParameter(5, "Value", action.ResearcherRemarks);
        // The value is written straight back to the item in Actions, which is the list that gets
        // saved.
        builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<string>(this, value => action.ResearcherRemarks = value));
        builder.AddComponentParameter(7, "ValueExpression", (Expression<Func<string>>)(() => action.ResearcherRemarks));
        builder.CloseComponent();

        // The required validator is added only while the remark is blank, which is why
        // OnValidSubmit also checks for blank remarks.
        if (string.IsNullOrWhiteSpace(action.ResearcherRemarks))
        {
            builder.OpenComponent<RadzenRequiredValidator>(8);
            builder.AddComponentParameter(9, "Text", "Researcher Remarks required");
            builder.AddComponentParameter(10, "Component", "ResearcherRemarks");
            builder.CloseComponent();
        }

        // Always present; for example "ok" (2 characters) fails and triggers OnInvalidSubmit.
        builder.OpenComponent<RadzenLengthValidator>(11);
        builder.AddComponentParameter(12, "Text", "Researcher Remarks must be at least 3 characters");
        builder.AddComponentParameter(13, "Min", 3);
        builder.AddComponentParameter(14, "Component", "ResearcherRemarks");
        builder.CloseComponent();
    };
}
