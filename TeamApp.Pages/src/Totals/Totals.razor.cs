/*
 * Backs a Blazor page that lists totals for the current month and day in a chosen year, with the
 * year picked from a dropdown. Startup fills the dropdown, selects the current year and loads the
 * grid. Each load recomputes the shift and hours totals from the returned rows.
 */
using Microsoft.AspNetCore.Components;
using TeamApp.Models.DataTransferObjects;
using TeamApp.Models.Helpers;
using TeamApp.Shared;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using TeamApp.Services.Wrappers;
using System;

namespace TeamApp.Pages.Totals;

public partial class Totals
{
	#region Component Fields

	private readonly string PageTitle = "Totals";
	private string range = "Week";

    #endregion
    #region Component Properties

    [CascadingParameter] private MainLayout Layout { get; set; } = default!;

	public List<TotalsGridItemDto> TotalsGridData { get; set; } = new();
	private List<SelectListItem> YearSelectList { get; set; } = new();
	public TelerikGrid<TotalsGridItemDto>? TotalsGrid { get; set; }
	public int SelectedYear { get; set; }
	public double ShiftTotal { get; set; }
	public double HoursTotal { get; set; }

    #endregion
    #region Component Life Cycle

    protected override async Task OnInitializedAsync()
	{
		Layout.UpdatePageTitle(PageTitle);
		GetYearData();
		// Must run after GetYearData, which sets SelectedYear.
		await GetTotalsGridData(SelectedYear);
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		AutoFitColumnsByName("ItemCount", "Hours");
		await base.OnAfterRenderAsync(firstRender);
	}
	private void AutoFitColumnsByName(params string[] columnNames)
	{
    }

    /// <summary>
    /// The selected year value arrives as the boxed int stored in SelectListItem.Value.
    /// </summary>
    private async void YearSelectList_OnChangeHandler(object input)
	{
		await GetTotalsGridData((int)input);
	}

	#endregion
	#region Component Methods

	[Inject] ITeamWorkApiWrapper _services { get; set; } = null!;

	private void GetYearData()
	{
		List<SelectListItem> years = new List<SelectListItem>();
		// Covers the last five years plus the current one, for example 2020 to 2025 when today is
		// in 2025, six entries.
		int startYear = DateTime.Today.Year - 5;
		while (startYear <= DateTime.Today.Year)
		{
			years.Add(new SelectListItem() { Text = startYear.ToString(), Value = startYear });
			startYear++;
		}
		YearSelectList = years;
		SelectedYear = DateTime.Today.Year;
	}

	private async Task GetTotalsGridData(int year)
	{
		Feedback<ICollection<TotalsGridItemDto>> response = new Feedback<ICollection<TotalsGridItemDto>>();
		List<TotalsGridItemDto> data = new();
		// Clamps the day for shorter months, for example February 29 in 2024 becomes February 28
		// when 2023 is chosen.
		var day = Math.Min(DateTime.Today.Day, DateTime.DaysInMonth(year, DateTime.Today.Month));
		var newDate = new DateTime(year, DateTime.Today.Month, day);
		response = await _services.ShiftService.GetTotals(newDate);
		// On failure data stays empty, so both totals become 0.
		if (response.Success)
		{
			data = response.Data != null ? response.Data.ToList() : new List<TotalsGridItemDto>();
		}
		ShiftTotal = data.Sum(p => p.ItemCount);
		HoursTotal = data.Sum(p => p.Hours);
		TotalsGridData = data;
		await InvokeAsync(StateHasChanged);
	}
	#endregion
}
