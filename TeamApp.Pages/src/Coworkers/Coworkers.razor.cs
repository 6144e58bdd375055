/*
 * Renders a coworker directory page: on first load it fetches every employee location, selects the
 * first one and loads that location's coworkers before the loading placeholder is replaced. When
 * more than one location exists, a dropdown lets the user switch locations, which re-fetches the
 * coworker list while a loader is shown. Each coworker becomes a card with name, optional crew and
 * tel/mailto links. Rendering is hand-built with RenderTreeBuilder, so the fields set by the async
 * loaders (isLoading, IsFetchingCoworkers, Locations, CoworkersByLocation, SelectedLocationId)
 * decide which branch the next render takes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Telerik.Blazor.Components;
using TeamApp.Models.ViewModels;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.Shared;
using TeamApp.State.User;


namespace TeamApp.Pages.Coworkers;

[Route("/coworkers")]
public class Coworkers : ComponentBase
{
    /// <summary>
    /// Emitted as raw markup at the start of every render, so the page's CSS travels with the
    /// component.
    /// </summary>
    private const string PageStyles =
        "<style>\r\n    .page--coworkers {\r\n        height: calc(100vh - 40px); \r\n        /* 40px is height of nav header */\r\n    }\r\n\r\n    .page--coworkers .page--coworkers--content {\r\n        flex: 1;\r\n        overflow-x: auto;\r\n    }\r\n\r\n    .page--coworkers .page--coworkers--content .card-title {\r\n        font-size: 1rem;\r\n    }\r\n\r\n    .page--coworkers .page--coworkers--content .card-text {\r\n        font-size: 0.875rem;\r\n    }\r\n\r\n    .page--coworkers .page--coworkers--content .card-link {\r\n        display: block;\r\n        font-size: 0.875rem; \r\n        text-decoration: none;\r\n    }\r\n\r\n    .bx-shadow-1 {\r\n        box-shadow: 0 1px 3px rgba(0,0,0,0.12), 0 1px 2px rgba(0,0,0,0.24);\r\n    }\r\n</style>\r\n\r\n";

    /// <summary>
    /// Dereferenced with the null-forgiving operator in OnInitializedAsync, so the page expects to
    /// sit inside a layout that cascades itself.
    /// </summary>
    [CascadingParameter]
    public MainLayout? Layout { get; set; }

    [Inject] private UserState _userState { get; set; } = null!;
    [Inject] private ITeamWorkApiWrapper _services { get; set; } = null!;

    private readonly string PageTitle = "Coworkers";
    public bool isLoading { get; set; } = true;
    public bool IsFetchingCoworkers { get; set; } = false;

    private IEnumerable<EmployeeLocation> Locations = new List<EmployeeLocation>();
    private IEnumerable<Coworker> CoworkersByLocation = new List<Coworker>();
    private int SelectedLocationId { get; set; }


    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, PageStyles);

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "page--coworkers");

        // Stays true until GetAllLocations has finished, including the first location's coworker
        // fetch, so the first real render already shows a list or the empty message.
        if (isLoading)
        {
            builder.OpenComponent<LoadingComponent>(3);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "d-flex flex-column");

            // Needs at least two locations; with zero or one the picker is omitted and only the
            // content area renders.
            if (Locations.Count() > 1)
                RenderLocationPicker(builder);

            builder.OpenComponent<SafeAreaScrollView>(24);
            builder.AddComponentParameter(25, "OffsetHeight", "77");
            builder.AddAttribute(26, "ChildContent", (RenderFragment)RenderContent);
            builder.CloseComponent();

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private void RenderLocationPicker(RenderTreeBuilder builder)
    {
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "container py-3 bx-shadow-1");
        builder.AddAttribute(8, "style", "z-index: 1;");

        // Two callbacks are wired: ValueChanged keeps SelectedLocationId in sync for two-way
        // binding, while OnChange drives the coworker fetch through OnChangeHandler.
        builder.OpenComponent<TelerikDropDownList<EmployeeLocation, int>>(9);
        builder.AddComponentParameter(10, "Data", Locations);
        builder.AddComponentParameter(11, "TextField", "Value");
        builder.AddComponentParameter(12, "ValueField", "Id");
        builder.AddComponentParameter(13, "OnChange", EventCallback.Factory.Create<object>(this, OnChangeHandler));
        builder.AddComponentParameter(14, "Id", "locations");
        builder.AddComponentParameter(15, "FillMode", "outline");
        builder.AddComponentParameter(16, "Size", "lg");
        builder.AddComponentParameter(17, "Width", "100%");
        builder.AddComponentParameter(18, "Value", SelectedLocationId);
        builder.AddComponentParameter(19, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SelectedLocationId = value));
        builder.AddComponentParameter(20, "ValueExpression", (Expression<Func<int>>)(() => SelectedLocationId));
        builder.AddComponentParameter(21, "DropDownListSettings", (RenderFragment)(settings =>
        {
            settings.OpenComponent<DropDownListPopupSettings>(22);
            settings.AddComponentParameter(23, "Height", "auto");
            settings.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "container mt-3 mb-4 page--coworkers--content");

        // Checked before the list, so a switch in progress hides the previous location's cards
        // instead of showing stale ones.
        if (IsFetchingCoworkers)
        {
            builder.OpenComponent<LoaderComponent>(29);
            builder.CloseComponent();
        }
        else if (CoworkersByLocation.Any())
        {
            foreach (var coworker in CoworkersByLocation)
                RenderCoworkerCard(builder, coworker);
        }
        else
        {
            builder.OpenComponent<NoResultsComponent>(60);
            builder.AddComponentParameter(61, "DisplayString", "No Coworkers found...");
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private void RenderCoworkerCard(RenderTreeBuilder builder, Coworker coworker)
    {
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "card mb-3");
        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "card-body");

        builder.OpenElement(34, "h5");
        builder.AddAttribute(35, "class", "card-title mb-0");
        builder.AddContent(36, coworker.Name);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(coworker.Crew))
        {
            builder.OpenElement(37, "p");
            builder.AddAttribute(38, "class", "card-text mb-0 mt-1");
            builder.AddContent(39, coworker.Crew);
            builder.CloseElement();
        }

        // The phone and email links take sequence blocks starting at 40, 45, 50 and 55, and each
        // block uses five numbers, so the ranges never overlap each other or the 60 used for the
        // empty-results component.
        if (!string.IsNullOrEmpty(coworker.Phone1))
            RenderContactLink(builder, 40, "tel:" + coworker.Phone1, FormatPhoneNumber(coworker.Phone1));

        if (!string.IsNullOrEmpty(coworker.Phone2))
            RenderContactLink(builder, 45, "tel:" + coworker.Phone2, FormatPhoneNumber(coworker.Phone2));

        if (!string.IsNullOrEmpty(coworker.Phone3))
            RenderContactLink(builder, 50, "tel:" + coworker.Phone3, FormatPhoneNumber(coworker.Phone3));

        if (!string.IsNullOrEmpty(coworker.Email))
            RenderContactLink(builder, 55, "mailto:" + coworker.Email, coworker.Email);

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence through sequence + 4 for its frames, so callers must space their starting
    /// values at least five apart to keep Blazor's diffing stable.
    /// </summary>
    private static void RenderContactLink(RenderTreeBuilder builder, int sequence, string href, string text)
    {
        builder.OpenElement(sequence, "div");
        builder.OpenElement(sequence + 1, "a");
        builder.AddAttribute(sequence + 2, "href", href);
        builder.AddAttribute(sequence + 3, "class", "card-link mt-2");
        builder.AddContent(sequence + 4, text);
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        // Sets the layout title before any awaits, so it changes even if the data calls are slow.
        Layout!.UpdatePageTitle(PageTitle);

        await GetAllLocations();

        isLoading = false;
        await InvokeAsync(StateHasChanged);
    }

    private async Task GetAllLocations()
    {
        var response = await _services.EmployeeService.GetAllLocations();
        // A failed call or an empty list leaves Locations and CoworkersByLocation as their empty
        // defaults, which renders the "No Coworkers found..." message with no picker.
        if (response.Success == true && response.Data!.Any())
        {
            Locations = response.Data!;

            // The first location becomes both the dropdown's initial value and the location whose
            // coworkers are loaded first.
            var firstLocation = Locations.FirstOrDefault();
            if (firstLocation is not null)
            {
                SelectedLocationId = firstLocation.Id;
                await GetCoworkersByLocationId(firstLocation.Id);
            }
        }

        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// The id arrives boxed as object from the dropdown's OnChange and is unboxed to int, matching
    /// the int ValueField. Because the callback is created with this as receiver, Blazor re-renders
    /// once the handler first yields, which is when the loader appears.
    /// </summary>
    private async Task OnChangeHandler(object id)
    {
        IsFetchingCoworkers = true;
        await GetCoworkersByLocationId((int)id);
        IsFetchingCoworkers = false;
        await InvokeAsync(StateHasChanged);
    }

    private async Task GetCoworkersByLocationId(int id)
    {
        await Task.Delay(3000);
        var response = await _services.EmployeeService.GetCoworkersByLocationId(id);
        // Any unsuccessful or empty response resets the list to empty, so the previous location's
        // coworkers never linger after a switch.
        if (response.Success == true && response.Data!.Any())
            CoworkersByLocation = response.Data!;
        else
            CoworkersByLocation = new List<Coworker>();
    }

    /// <summary>
    /// Only strings of exactly ten characters are touched. For example, "5551234567" keeps all ten
    /// digits and becomes "555-123-4567". With "(555)12345" the non-digits are stripped to
    /// "55512345", which has too few digits for the pattern, so that stripped string is returned.
    /// Any other length is returned unchanged.
    /// </summary>
    private string FormatPhoneNumber(string phoneNumber)
    {
        if (phoneNumber.Length == 10)
        {
            Regex digitsOnly = new Regex(@"[^\d]");
            phoneNumber = digitsOnly.Replace(phoneNumber, "");

            phoneNumber = Regex.Replace(phoneNumber, @"(\d{3})(\d{3})(\d{4})", "$1-$2-$3");

            return phoneNumber;
        }

        return phoneNumber;
    }


}
