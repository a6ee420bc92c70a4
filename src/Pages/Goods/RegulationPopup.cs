/*
 * A Blazor component, reachable by route and also opened as a dialog, that lets the user pick a
 * regulation from a filterable dropdown and then either close with that choice or go on to add a
 * good under it. The regulation list is loaded once at initialization from the regulation data
 * service and passed to the dropdown. The dropdown binds two-way to RegulationID, and both button
 * handlers read that shared value. The markup is built by hand in BuildRenderTree rather than from
 * a Razor template.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Radzen;
using Radzen.Blazor;
using System.Collections;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.ViewModels;

namespace ControlledGoods.App.Pages.Goods
{
    /// <summary>
    /// The interpolated template expands to /regulationpopup/{RegulationID}, so the last URL
    /// segment is bound to the RegulationID parameter.
    /// </summary>
    [Route($"/regulationpopup/{{{nameof(RegulationID)}}}")]
    public class RegulationPopup : ComponentBase
    {
        [Inject] public required DialogService DialogService { get; set; }
        [Inject] private NavigationManager UriHelper { get; set; } = default!;

        [Inject] private IJSRuntime JSRuntime { get; set; } = default!;
        [Inject] public IRegulationDataService RegulationDataService { get; set; } = default!;

        /// <summary>
        /// Holds the current selection. It is written by the dropdown and read by both buttons, and
        /// ClickOnContinue treats 0 as no selection.
        /// </summary>
        [Parameter] public short RegulationID { get; set; }

        /// <summary>
        /// Stays null until the service call in OnInitializedAsync completes, so a render that
        /// happens while that call is awaited passes null as the dropdown's Data.
        /// </summary>
        public ICollection<RegulationNamesViewModel> Regulations { get; set; } = default!;

        private void ClosePopup()
        {
            // The current RegulationID becomes the dialog result, so whoever opened the dialog
            // receives the selected ID, or 0 if none was chosen.
            DialogService.Close(RegulationID);
        }

        private void ClickOnContinue()
        {
            // Guard against continuing with no selection. The alert is not awaited, and the early
            // return keeps navigation from running.
            if (RegulationID == 0)
            {
                this.DialogService.Alert("Regulation is required", "Message");
                return;
            }
            else
            {
                // A relative path resolved against the app's base URI. For example, a selected ID
                // of 7 navigates to addgood/7.
                UriHelper.NavigateTo($"addgood/{RegulationID}");
            }

        }

        protected override async Task OnInitializedAsync()
        {
            // Runs once per component instance, so the list is not refreshed while the popup stays
            // open.
            Regulations = await RegulationDataService.GetActiveNonDeletedRegulations();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals, 0 through 48, that rise in source order. The
            // renderer diffs frames by them, so they must stay unique and constant rather than
            // computed at runtime.
            builder.OpenComponent<RadzenPanel>(0);
            builder.AddComponentParameter(1, "class", "rz-background-color-info-lighter rz-color-on-info-lighter");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(panel =>
            {
                panel.OpenComponent<RadzenRow>(3);
                panel.AddComponentParameter(4, "Gap", "2rem");
                panel.AddComponentParameter(5, "Class", "rz-p-0 rz-p-lg-4");
                panel.AddAttribute(6, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(7);
                    row.AddAttribute(8, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenLabel>(9);
                        column.AddComponentParameter(10, "Text", "Regulation Name:");
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                panel.CloseComponent();
                // A whitespace-only markup frame between rows. It still uses its own sequence
                // number.
                panel.AddMarkupContent(11, "\r\n    ");

                panel.OpenComponent<RadzenRow>(12);
                panel.AddComponentParameter(13, "Gap", "2rem");
                panel.AddComponentParameter(14, "Class", "rz-p-0 rz-p-lg-4");
                panel.AddAttribute(15, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(16);
                    row.AddAttribute(17, "ChildContent", (RenderFragment)(column =>
                    {
                        // The generic argument short must match RegulationID's type, and
                        // ValueProperty "RegulationId" must name a short property on
                        // RegulationNamesViewModel.
                        column.OpenComponent<RadzenDropDown<short>>(18);
                        column.AddComponentParameter(19, "Data", Regulations);
                        column.AddComponentParameter(20, "ValueProperty", "RegulationId");
                        column.AddComponentParameter(21, "TextProperty", "Name");
                        column.AddComponentParameter(22, "class", "w-100");
                        column.AddComponentParameter(23, "AllowFiltering", true);
                        column.AddComponentParameter(24, "FilterOperator", StringFilterOperator.StartsWith);
                        column.AddComponentParameter(25, "FilterCaseSensitivity", FilterCaseSensitivity.CaseInsensitive);
                        column.AddComponentParameter(26, "AllowClear", true);
                        column.AddComponentParameter(27, "Name", "RegulationDropdown");
                        // Value, ValueChanged and ValueExpression together form the two-way
                        // binding. Value pushes the current ID in, the callback writes the user's
                        // choice back, and the expression identifies the bound field.
                        column.AddComponentParameter(28, "Value", RegulationID);
                        // Creating the callback with this as receiver makes this component
                        // re-render after the selection changes.
                        column.AddComponentParameter(29, "ValueChanged", EventCallback.Factory.Create<short>(this, value => RegulationID = value));
                        column.AddComponentParameter(30, "ValueExpression", (Expression<Func<short>>)(() => RegulationID));
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                panel.CloseComponent();
                panel.AddMarkupContent(31, "\r\n    ");

                panel.OpenComponent<RadzenRow>(32);
                panel.AddComponentParameter(33, "Gap", "2rem");
                panel.AddComponentParameter(34, "Class", "rz-p-0 rz-p-lg-4");
                panel.AddAttribute(35, "ChildContent", (RenderFragment)(row =>
                {
                    row.OpenComponent<RadzenColumn>(36);
                    row.AddAttribute(37, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenButton>(38);
                        column.AddComponentParameter(39, "Text", "Close");
                        // Closes the dialog with whatever ID is currently selected, without the
                        // zero check that Continue performs.
                        column.AddComponentParameter(40, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ClosePopup));
                        column.AddComponentParameter(41, "Style", "align-content:flex-start;");
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                    row.AddMarkupContent(42, "\r\n        ");
                    row.OpenComponent<RadzenColumn>(43);
                    row.AddAttribute(44, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<RadzenButton>(45);
                        column.AddComponentParameter(46, "Text", "Continue");
                        // Continue runs the zero check before navigating away.
                        column.AddComponentParameter(47, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ClickOnContinue));
                        column.AddComponentParameter(48, "Style", "align-content:flex-start;");
                        column.CloseComponent();
                    }));
                    row.CloseComponent();
                }));
                panel.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
