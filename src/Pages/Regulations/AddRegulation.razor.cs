/*
 * Code-behind for the page that creates a regulation. On initialisation it starts a blank
 * RegulationViewModel, loads languages and administrative units, builds a RegulationValidator from
 * existing regulation names, and seeds one category row. Users then add or remove alias and
 * category rows and toggle flags through handlers. On submit the model goes to
 * RegulationDataService, and the outcome is reported in a DialogService alert.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.ViewModels;
using ControlledGoods.App.Components;
using ControlledGoods.Client.Models;
using ControlledGoods.Validation.Rules;
using ControlledGoods.Validation.ValidationModels;
using ControlledGoods.Validation.Validators;

namespace ControlledGoods.App.Pages.Regulations;

[Authorize(Roles = "CTRLGOODS_BIZOPSANALYST_PERM,CTRLGOODS_REGULATIONADMIN_PERM")]
[Route("/addregulation")]
public partial class AddRegulation : ComponentBase
{
    [Inject]
    public required DialogService DialogService { get; set; }

    [Inject]
    public required NavigationManager NavigationManager { get; set; }

    [Inject]
    public required ILanguageDataService LanguageDataService { get; set; }

    [Inject]
    public required IAdministrativeUnitDataService AdministrativeDataService { get; set; }

    /// <summary>
    /// Filled from AdministrativeDataService in OnInitializedAsync and stays null until that call
    /// completes.
    /// </summary>
    public List<AdministrativeUnitViewModel>? Administratives { get; set; }
    [Inject]
    public required IRegulationDataService RegulationDataService { get; set; }

    [Inject]
    public required TooltipService TooltipService { get; set; }

    public RadzenTemplateForm<RegulationViewModel> TemplateForm { get; set; } = null!;

    /// <summary>
    /// Although declared as a parameter, OnInitializedAsync replaces it with a new
    /// RegulationViewModel, so any value supplied by a parent is discarded.
    /// </summary>
    [Parameter]
    [EditorRequired]
    public RegulationViewModel ViewModel { get; set; } = null!;
    public RegulationAliasViewModel AliasViewModel { get; set; } = null!;

    public List<LanguageViewModel> Languages { get; set; } = null!;

    public ICollection<RegulationViewModel>? AllRegulation { get; set; }


    [Parameter]
    [EditorRequired]
    public required EventCallback AddNewItem { get; set; }

    /// <summary>
    /// Maps the section key to a message, and an unrecognised key still opens a tooltip with an
    /// empty message.
    /// </summary>
    public void ShowTooltip(ElementReference elementReference, string section)
    {
        string tooltipMessage;

        switch (section)
        {
            case "Active":
                tooltipMessage = "Active regulations are fulfilled to customers";
                break;
            case "UI":
                tooltipMessage = "UI Searchable allows user to add or edit content to active regulations";
                break;
            default:
                tooltipMessage = string.Empty;
                break;
        }
        TooltipService.Open(elementReference, tooltipMessage, new TooltipOptions()
        {
            Position = TooltipPosition.Right
        });
    }

    private RegulationValidator? _regulationValidator;
    /// <summary>
    /// ViewModel is created before AddNewCategory runs, so the first category is added to the new
    /// model and the form starts with one category row.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        ViewModel = new RegulationViewModel();

        Languages = await LanguageDataService.GetLanguagesAsync();

        Administratives = await AdministrativeDataService.GetAdministrativeAsync();

        List<RegulationNamesViewModel> allRegulationModels = await RegulationDataService.GetRegulationNamesAsync();
        _regulationValidator = new RegulationValidator(allRegulationModels);

        AddNewCategory();
    }

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = null!;


    public void AddNewAlias()
    {
        ViewModel?.RegulationAlias.Add(new RegulationAliasViewModel());
    }

    /// <summary>
    /// Counts categories added through AddNewCategory so RemoveCategory can keep at least one, and
    /// it is not reset when OnInitializedAsync runs again.
    /// </summary>
    private int _categoryCount;

    public void AddNewCategory()
    {
        _categoryCount++;
        ViewModel?.RegulationCategories.Add(new RegulationCategoryViewModel());
    }

    public void RemoveAlias(object obj)
    {
        ViewModel?.RegulationAlias.Remove((RegulationAliasViewModel)obj);
    }

    /// <summary>
    /// With a count of 1 the call does nothing, and with a count of 2 the count drops to 1 and the
    /// given row is removed.
    /// </summary>
    public void RemoveCategory(object obj)
    {
        if(_categoryCount > 1)
        {
            _categoryCount--;
            ViewModel?.RegulationCategories.Remove((RegulationCategoryViewModel)obj);
        }
        
    }

    public async Task OnInvalidSubmit(FormInvalidSubmitEventArgs eventArgs)
    {
        // Duplicate messages are dropped before joining, so errors ["A","B","A"] become
        // "A</li><li>B" and render as two list items inside the surrounding ul.
        var errors = string.Join("</li><li>", eventArgs.Errors.Distinct());
        await DialogService.Alert(
            $"<div class='mb-2'>The following errors must be fixed before saving:</div><div><ul><li>{errors}</li></ul></div>",
            "Validation Errors");
    }

    public async Task CancelButtonClick()
    {
        var result = await DialogService.Confirm(
            "<div>Are you sure you want to leave the page?</div><div>Any unsaved changes will be lost.</div>", "Cancel");
        // Confirm returns a nullable bool, so only an explicit confirmation navigates, while false
        // or a dismissed dialog keeps the page and its data.
        if (result == true)
        {
            NavigationManager.NavigateTo("/regulations", false);
        }
    }

    private bool _isAdminApproved;
    private void OnChangeAdminApproved(bool? value, string name)
    {
        _isAdminApproved = (bool)value!;
    }

    public bool IsUiDropdown;
    public void OnChangeUIDropdown(bool? value, string name)
    {      
        IsUiDropdown = (bool)value!;
    }
    /// <summary>
    /// Unlike the admin-approved and UI dropdown handlers, which only set fields on this class,
    /// this one writes straight into the model that is submitted.
    /// </summary>
    public void OnChangeIsActive(bool? value, string name)
    {
        ViewModel.IsActive = (bool)value!;
    }

    public async Task OnSubmit()
    {
        if (ViewModel is not null)
        {           
            // On success the alert is awaited first, then OnInitializedAsync reloads lookups and
            // resets the model before navigating to the list, and on failure the entered data
            // stays on the form.
            if (await RegulationDataService.AddRegulationAsync(ViewModel))
            {
                await DialogService.Alert("Regulation was saved successfully.", "Regulation Save");
                await OnInitializedAsync();
                NavigationManager.NavigateTo("/regulations", false);
            }
            else
            {
                await DialogService.Alert("An error occurred saving the Regulation.", "Error");
            }
        }
    }
}
