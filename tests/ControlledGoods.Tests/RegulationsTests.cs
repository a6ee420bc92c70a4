/*
 * Tests for the regulation pages, their alias and category rows, and their validators. Each test
 * builds its own TestApp with an in-memory Store and disposes it at the end, so no state carries
 * over between tests. Page tests sign in a user, render a page through RenderPage, fill inputs by
 * their name attributes, and check both the markup and the Store. Dialog titles are collected
 * while the page runs, and CloseDialogAsync closes the dialog the page is waiting on. Assertions
 * that depend on asynchronous loading or saving are wrapped in EventuallyAsync from TestApp.
 */
using Bunit;
using ControlledGoods.Api;
using ControlledGoods.App.Components;
using ControlledGoods.App.Contracts;
using ControlledGoods.App.Pages.Regulations;
using ControlledGoods.App.ViewModels;
using ControlledGoods.Client.Models;
using ControlledGoods.Validation.Validators;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Radzen;
using Radzen.Blazor;
using Xunit;
using static ControlledGoods.Tests.TestApp;

namespace ControlledGoods.Tests;

public class RegulationsTests
{
    /// <summary>Renders a page under the authentication state, as App does; collects the titles of the dialogs it opens.</summary>
    private static (IRenderedComponent<T> Page, List<string> Dialogs) RenderPage<T>(TestApp app, int? regulationId = null) where T : class, IComponent
    {
        var dialogs = new List<string>();
        // The handler is attached before rendering so dialogs opened during the page's first load
        // are also recorded; only the title argument is kept.
        app.Services.GetRequiredService<DialogService>().OnOpen += (title, _, _, _) => dialogs.Add(title);
        // The page is rendered inside the cascade so it can read the user signed in through
        // SignInAsync.
        var host = app.Render<CascadingAuthenticationState>(p => p.AddChildContent(b =>
        {
            b.OpenComponent<T>(0);
            // RegulationId is passed only when given, so Add pages render without it and Edit
            // pages receive the id to load.
            if (regulationId != null) b.AddComponentParameter(1, "RegulationId", regulationId.Value);
            b.CloseComponent();
        }));
        // The page inside the cascade is returned rather than the wrapper, so tests can read
        // page.Instance.ViewModel.
        return (host.FindComponent<T>(), dialogs);
    }

    private static Task PickAsync<T, TValue>(IRenderedComponent<T> page, string name, TValue value) where T : class, IComponent
    {
        // Single throws unless exactly one dropdown has this name, and TValue must match the
        // dropdown's type exactly, so callers pass (short)3 rather than 3.
        var dropDown = page.FindComponents<RadzenDropDown<TValue>>().Single(d => d.Instance.Name == name);
        // Invoking ValueChanged directly stands in for a user's pick, and InvokeAsync runs it on
        // the renderer's dispatcher.
        return page.InvokeAsync(() => dropDown.Instance.ValueChanged.InvokeAsync(value));
    }

    /// <summary>
    /// Closing through the service ends the dialog the page awaited, and result becomes its return
    /// value; for example, true confirms the Cancel dialog.
    /// </summary>
    private static Task CloseDialogAsync<T>(TestApp app, IRenderedComponent<T> page, object? result = null) where T : class, IComponent
        => page.InvokeAsync(() => app.Services.GetRequiredService<DialogService>().Close(result));

    private const string AllColumns = "RegulationName,RegulationAbbreviation,SourceUrl,Description";

    /// <summary>
    /// The full current address; tests check only its ending after the page navigates.
    /// </summary>
    private static string Uri(TestApp app) => app.Services.GetRequiredService<NavigationManager>().Uri;

    [Fact]
    public async Task Search_ListsTheRegulationsWithTheirAliasLanguages_AndNarrowsOnTheText()
    {
        using var app = new TestApp();
        await app.SignInAsync("reader");
        var service = app.Services.GetRequiredService<IRegulationDataService>();

        var all = await service.GetRegulationsAsync(null, null, AllColumns, null);
        // The upper-case text is expected to match exactly one regulation.
        var found = await service.GetRegulationsAsync(0, "MILITARY", AllColumns, null);

        // Names are compared in order, so the list must skip deleted regulations and keep the
        // Store's order.
        Assert.Equal(app.Store.Regulations.Where(r => !r.IsDeleted).Select(r => r.Name), all!.Select(r => r.Name));
        Assert.Equal(("Lista de material militar", "Spanish"), (found!.Single().RegulationAlias.Single().NameAlias, found!.Single().RegulationAlias.Single().Language!.EnglishName));
    }

    [Fact]
    public async Task Add_WithAnAliasAndACategory_SavesTheRegulation_WhichTheListThenShows()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var (page, dialogs) = RenderPage<AddRegulation>(app);
        // The first category row appearing shows that loading has finished before any input is
        // changed.
        await EventuallyAsync(page, () => Assert.NotEmpty(page.FindAll("input[name=Identifier_0]")));

        await page.Find("input[name=RegulationName]").ChangeAsync(new ChangeEventArgs { Value = "Space Technology Order" });
        await page.Find("input[name=Abbreviation]").ChangeAsync(new ChangeEventArgs { Value = "STO" });
        await page.Find("input[name=SourceURL]").ChangeAsync(new ChangeEventArgs { Value = "https://regs.example/sto" });
        await PickAsync(page, "AdministrativeUnitName", (short)3);
        var modified = page.FindComponents<RadzenDatePicker<DateTime?>>().Single(d => d.Instance.Name == "ModifiedDate");
        // The date picker has no plain input to change, so its ValueChanged is invoked instead.
        await page.InvokeAsync(() => modified.Instance.ValueChanged.InvokeAsync(new DateTime(2025, 5, 1)));
        // Find takes the first Add button, which creates alias row 0, filled in on the next lines.
        await page.Find("button[title=Add]").ClickAsync(new MouseEventArgs());
        await page.Find("input[name=Alias_0]").ChangeAsync(new ChangeEventArgs { Value = "Weltraumtechnik" });
        await PickAsync(page, "Language_0", (short)3);
        await page.Find("input[name=Identifier_0]").ChangeAsync(new ChangeEventArgs { Value = "9" });
        await page.Find("input[name=Text_0]").ChangeAsync(new ChangeEventArgs { Value = "Aerospace" });
        page.Find("form").Submit();

        // The "Regulation Save" dialog title marks the save as finished, so the Store can be
        // checked next.
        await EventuallyAsync(page, () => Assert.Contains("Regulation Save", dialogs));
        var saved = app.Store.Regulations.Single(r => r.Name == "Space Technology Order");
        Assert.Equal(("STO", (short)3), (saved.RegulationReference, saved.AdministrativeUnitId));
        Assert.Equal(("Weltraumtechnik", (short)3), (saved.RegulationAlias.Single().NameAlias, saved.RegulationAlias.Single().LanguageId));
        // The category's RegulationId must equal the id given to the newly saved regulation.
        Assert.Equal(("9", "Aerospace", saved.RegulationId), (saved.RegulationCategories.Single().Identifier, saved.RegulationCategories.Single().Name, saved.RegulationCategories.Single().RegulationId));
        // Closing the save dialog lets the page navigate back to the list.
        await CloseDialogAsync(app, page);
        await EventuallyAsync(page, () => Assert.EndsWith("/regulations", Uri(app)));

        // The lower-case search still finds the new regulation, and administrative unit 3, picked
        // above, is read back as "United States".
        var list = await app.Services.GetRequiredService<IRegulationDataService>().GetRegulationsAsync(null, "space", AllColumns, null);
        Assert.Equal("United States", Assert.Single(list!).AdministrativeUnitName);
    }

    [Fact]
    public async Task Add_WithAnEmptyName_ShowsTheValidatorsMessage_AndSavesNothing()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var (page, dialogs) = RenderPage<AddRegulation>(app);
        // The dialog host is rendered separately so the dialog's own content can be searched.
        var dialogHost = app.Render<RadzenDialog>();
        await EventuallyAsync(page, () => Assert.NotEmpty(page.FindAll("input[name=Identifier_0]")));
        // The count taken before submitting is compared afterwards to show that nothing was saved.
        int count = app.Store.Regulations.Count;

        page.Find("form").Submit();

        await EventuallyAsync(page, () => Assert.Contains("Validation Errors", dialogs));
        // The message also appears in the page's markup, next to the field.
        Assert.Contains("Regulation name is required", page.Markup);
        // The dialog's message is HTML and shows as a list.
        dialogHost.WaitForAssertion(() => Assert.Contains("Regulation name is required", dialogHost.FindAll(".rz-dialog-content li").Select(li => li.TextContent)));
        Assert.Equal(count, app.Store.Regulations.Count);
    }

    [Fact]
    public void AliasAndCategoryRows_UnderAReadOnlyCascade_AreDisabled()
    {
        using var app = new TestApp();
        var category = new RegulationCategoryViewModel();
        // A cascading true is what puts these rows into read-only mode; they are rendered alone,
        // with no page around them.
        var form = app.Render<CascadingValue<bool>>(p => p.Add(x => x.Value, true).Add(x => x.ChildContent, b =>
        {
            b.OpenComponent<App.Components.RegulationAlias>(0);
            b.AddComponentParameter(1, "ViewModel", new RegulationAliasViewModel());
            b.AddComponentParameter(2, "Languages", new List<LanguageViewModel>());
            b.CloseComponent();
            b.OpenComponent<App.Components.RegulationCategory>(3);
            b.AddComponentParameter(4, "ViewModel", category);
            b.AddComponentParameter(5, "AllRegulationCategories", new List<RegulationCategoryViewModel> { category });
            b.CloseComponent();
        }));

        // All three text inputs must carry the disabled attribute.
        Assert.Equal(3, form.FindAll("input[name=Alias_0], input[name=Identifier_0], input[name=Text_0]").Count(e => e.HasAttribute("disabled")));
        // The language dropdown shows its disabled state through a class rather than an attribute.
        Assert.Contains("rz-state-disabled", form.Find(".rz-dropdown").ClassList);
    }

    [Fact]
    public async Task Add_KeepsAtLeastOneCategoryRow()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var (page, _) = RenderPage<AddRegulation>(app);
        await EventuallyAsync(page, () => Assert.NotEmpty(page.FindAll("input[name=Identifier_0]")));

        // With a single category row, removing it still leaves one row.
        await page.Find("button[title=Remove]").ClickAsync(new MouseEventArgs());
        Assert.Single(page.Instance.ViewModel.RegulationCategories);

        // The last Add button belongs to the category section; adding a row and then removing the
        // last one still leaves one row.
        await page.FindAll("button[title=Add]").Last().ClickAsync(new MouseEventArgs());
        await page.FindAll("button[title=Remove]").Last().ClickAsync(new MouseEventArgs());
        Assert.Single(page.Instance.ViewModel.RegulationCategories);
    }

    [Fact]
    public async Task Edit_ShowsTheLockTimer_AndSavesAChangedFieldAndAliases_ThenReleasesTheLock()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var regulation = app.Store.Regulations.Single(r => r.RegulationId == 1);
        var (page, dialogs) = RenderPage<EditRegulation>(app, 1);
        // The lock timer's message shows that the page has loaded and locked the regulation.
        await EventuallyAsync(page, () => Assert.Contains(LockTimer.TimeRemainingMessageNormal, page.Markup));
        // Opening the edit page created one lock, owned by the signed-in user.
        Assert.Equal("admin", Assert.Single(regulation.RegulationLocks).CreatedBy);

        await page.Find("textarea[name=Description]").ChangeAsync(new ChangeEventArgs { Value = "Changed description." });
        // The first Remove and Add buttons belong to the alias rows, so the first alias is removed
        // and a new row is added with index 1.
        await page.FindAll("button[title=Remove]")[0].ClickAsync(new MouseEventArgs());
        await page.FindAll("button[title=Add]")[0].ClickAsync(new MouseEventArgs());
        await page.Find("input[name=Alias_1]").ChangeAsync(new ChangeEventArgs { Value = "Doppelverwendung" });
        await PickAsync(page, "Language_1", (short)3);
        page.Find("form").Submit();

        await EventuallyAsync(page, () => Assert.Contains("Regulation Save", dialogs));
        Assert.Equal("Changed description.", regulation.Description);
        Assert.Equal(["Dual-Use-Verordnung", "Doppelverwendung"], regulation.RegulationAlias.Select(a => a.NameAlias));
        // The remaining alias keeps id 2 and the new alias gets id 5.
        Assert.Equal([2, 5], regulation.RegulationAlias.Select(a => a.RegulationAliasId));
        await CloseDialogAsync(app, page);
        await EventuallyAsync(page, () => Assert.EndsWith("/regulations", Uri(app)));
        // After the save and navigation, no current lock remains on the regulation.
        Assert.Empty(Locks.Current(regulation.RegulationLocks));
    }

    [Fact]
    public async Task Edit_RefusesToRemoveACategoryThatGoodsUse_ButRemovesAnUnusedOne()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var (page, dialogs) = RenderPage<EditRegulation>(app, 1);
        await EventuallyAsync(page, () => Assert.Contains(LockTimer.TimeRemainingMessageNormal, page.Markup));
        var categories = page.Instance.ViewModel.RegulationCategories;
        var aliasCount = page.Instance.ViewModel.RegulationAlias.Count;

        // Remove buttons list alias rows first and then category rows, so aliasCount + 1 is the
        // second category. Click is used without awaiting because the error dialog holds the
        // handler open.
        page.FindAll("button[title=Remove]")[aliasCount + 1].Click();
        await EventuallyAsync(page, () => Assert.Contains("Error", dialogs));
        // The refused removal leaves all three categories in place.
        Assert.Equal(3, categories.Count);
        await CloseDialogAsync(app, page);

        // aliasCount + 2 is the third category, which no goods use, so it is removed.
        await page.FindAll("button[title=Remove]")[aliasCount + 2].ClickAsync(new MouseEventArgs());
        await EventuallyAsync(page, () => Assert.Equal(["Special materials", "Electronics"], categories.Select(c => c.Name)));
    }

    [Fact]
    public async Task Cancel_ReleasesTheLock()
    {
        using var app = new TestApp();
        await app.SignInAsync("admin");
        var (page, dialogs) = RenderPage<EditRegulation>(app, 2);
        await EventuallyAsync(page, () => Assert.Contains(LockTimer.TimeRemainingMessageNormal, page.Markup));

        // Cancel first opens a confirmation dialog titled "Cancel", and closing it with true
        // confirms.
        page.FindAll("button").First(b => b.TextContent.Trim() == "Cancel").Click();
        await EventuallyAsync(page, () => Assert.Contains("Cancel", dialogs));
        await CloseDialogAsync(app, page, true);

        await EventuallyAsync(page, () => Assert.EndsWith("/regulations", Uri(app)));
        Assert.Empty(Locks.Current(app.Store.Regulations.Single(r => r.RegulationId == 2).RegulationLocks));
    }

    [Fact]
    public async Task Lock_HeldByAnotherUser_MarksTheRegulationLockedForThemOnly_AndRefusesTheirEdit()
    {
        using var app = new TestApp();
        var service = app.Services.GetRequiredService<IRegulationDataService>();
        var regulation = app.Store.Regulations.Single(r => r.RegulationId == 1);
        // The lock is taken for admin before anyone signs in, as if another session held it.
        Locks.Lock(regulation.RegulationLocks, "admin");

        await app.SignInAsync("admin");
        // The lock owner does not see the regulation as locked.
        Assert.DoesNotContain(await service.GetRegulationsAsync(null, null, AllColumns, null), r => r.IsLocked);
        await app.SignInAsync("analyst");
        // Another user sees only regulation 1 as locked.
        Assert.Equal([1], (await service.GetRegulationsAsync(null, null, AllColumns, null))!.Where(r => r.IsLocked).Select(r => (int)r.RegulationId));

        var (page, _) = RenderPage<EditRegulation>(app, 1);
        // The redirect ends in "/Regulations" with a capital R, and EndsWith compares
        // case-sensitively here.
        await EventuallyAsync(page, () => Assert.EndsWith("/Regulations", Uri(app)));
        // The refused edit leaves admin's lock untouched and adds no lock for the analyst.
        Assert.Equal("admin", Assert.Single(regulation.RegulationLocks).CreatedBy);
    }

    [Fact]
    public void RegulationValidator_RequiresTheMarkedFields_AndANameAndAbbreviationNoOtherRegulationUses()
    {
        // The validator is given the other regulations it checks names and abbreviations against.
        var validator = new RegulationValidator([new() { RegulationId = 2, Name = "Military Goods List", RegulationReference = "MGL" }]);
        var empty = new RegulationViewModel();

        foreach (var field in new[] { "Name", "RegulationReference", "AdministrativeUnitId", "SourceUrl" })
        {
            // Each required field gives exactly one error on an empty model.
            Assert.Single(validator.Validate(empty, field).Errors);
        }
        // Description is optional.
        Assert.True(validator.Validate(empty, "Description").IsValid);

        // The name differs from the existing one only in case and a trailing space, yet counts as
        // a duplicate. The source URL has no scheme, so it is rejected.
        var copy = new RegulationViewModel { Name = "military goods list ", RegulationReference = "mgl", SourceUrl = "regs.example/mgl" };
        Assert.Equal("A regulation with this name already exists", validator.Validate(copy, "Name").ToString());
        Assert.False(validator.Validate(copy, "RegulationReference").IsValid);
        Assert.Equal("Source URL must be a full web address", validator.Validate(copy, "SourceUrl").ToString());

        // With the same id, the matching row is the regulation itself, so there is no conflict.
        copy.RegulationId = 2;
        Assert.True(validator.Validate(copy, "Name").IsValid);
        Assert.True(validator.Validate(copy, "RegulationReference").IsValid);
    }

    [Fact]
    public void AliasAndCategoryValidators_RequireBothFields_AndCategoryIdentifiersDifferFromTheOtherRows()
    {
        var aliasValidator = new RegulationAliasValidator();
        Assert.False(aliasValidator.Validate(new RegulationAliasViewModel(), "NameAlias").IsValid);
        Assert.False(aliasValidator.Validate(new RegulationAliasViewModel { NameAlias = "Alias" }, "LanguageId").IsValid);

        var row = new RegulationCategoryViewModel { Identifier = "ml1" };
        var other = new RegulationCategoryViewModel { Identifier = "ML1", Name = "Small arms" };
        // The list includes the row being checked, and "ml1" clashes with "ML1" despite the
        // different case.
        var validator = new RegulationCategoryValidator([other, row]);
        Assert.Equal("Category identifier is already used by another category", validator.Validate(row, "Identifier").ToString());
        Assert.False(validator.Validate(row, "Name").IsValid);
        // The other row has a name, so its Name passes.
        Assert.True(validator.Validate(other, "Name").IsValid);

        row.Identifier = "ML2";
        Assert.True(validator.Validate(row, "Identifier").IsValid);
        // An empty identifier reports the required message, not a duplicate one.
        Assert.Equal("Category identifier is required", validator.Validate(new RegulationCategoryViewModel(), "Identifier").ToString());
    }
}
