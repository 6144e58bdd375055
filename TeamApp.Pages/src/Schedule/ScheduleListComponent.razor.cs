/*
 * Loads an employee's shifts for a date range and draws them by hand in BuildRenderTree: a count
 * and hours header, then a scrolling table with one row per shift. OnParametersSetAsync raises the
 * loading flag, and when Range is set, GetScheduleData fills fb and GridData and then lowers the
 * flag. Reclaim and approve buttons in a row call ShowReclaim or ShowApprove. These fetch that
 * shift, set DetailsType and DetailsTitle, and open the modal window, whose body
 * RenderDetailsContent picks by DetailsType. The preview button navigates to the shift's detail
 * page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Models.Enums;
using TeamApp.Models.Helpers;
using TeamApp.Pages.Components.Helpers;
using TeamApp.Pages.Components.Split;
using TeamApp.Pages.Components.Swap;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamWork.Core;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace TeamApp.Pages.Schedule
{
	public class ScheduleListComponent : ComponentBase
	{
		[Inject] private ITeamWorkApiWrapper _services { get; set; } = null!;
		[Inject] private NotificationService _notify { get; set; } = null!;
		[Inject] private UserState _userState { get; set; } = null!;
		[Inject] private NavigationManager _navMgr { get; set; } = null!;
		[Inject] private IJSRuntime JsInterop { get; set; } = null!;

		/// <summary>
		/// Holds the last list result; BuildRenderTree reads its Success flag to choose between the
		/// list and the fallback message.
		/// </summary>
		public Feedback<ICollection<EmpShift>> fb { get; set; } = new();
		private Feedback<EmpShift> fbShift { get; set; } = new();
		private Feedback<EmpSwapShift> fbSwap { get; set; } = new();
		private Feedback<EmpSplitShift> fbSplit { get; set; } = new();


		[Parameter]
		public DateTime StartDate { get; set; }
		[Parameter]
		public DateTime? EndDate { get; set; }
		[Parameter]
		public string Range { get; set; } = null!;

		/// <summary>
		/// Chooses the child component rendered inside the modal; any value other than Reclaim or
		/// Approve leaves the window body empty.
		/// </summary>
		private ScheduleEditType DetailsType { get; set; }
		private string DetailsTitle { get; set; } = null!;
		/// <summary>
		/// Bound two ways, to the window's Visible and to the children's ShowWindow, so either the
		/// window or a child can close the modal.
		/// </summary>
		bool IsDetailsModalVisible;
		/// <summary>
		/// StateChanged writes the window state back here, so a state the user picks survives later
		/// renders.
		/// </summary>
		WindowState DetailsModalState { get; set; } = WindowState.Maximized;
		public EmpShift schedule { get; set; } = null!;
		public EmpSwapShift swapShift { get; set; } = null!;
		public EmpSplitShift splitShift { get; set; } = null!;

		/// <summary>
		/// Starts true so the first render, before any data arrives, shows LoadingComponent.
		/// </summary>
		public bool isLoading { get; set; } = true;
		/// <summary>
		/// When true, the empty-list message is not rendered.
		/// </summary>
		public bool ShowDetails { get; set; } = false;
		public TelerikGrid<EmpShift> Grid { get; set; } = null!;
		/// <summary>
		/// Stays null until a fetch completes.
		/// </summary>
		public List<EmpShift> GridData { get; set; } = null!;

		/// <summary>
		/// Emitted as raw markup at the start of every render; label::after adds a line break after
		/// each label.
		/// </summary>
		private const string PageStyle = @"<style>
    .tb-scroll {
        display: block;
    }

    .viewButton {
        line-height: 12px;
        width: 18px;
        font-size: 8pt;
        font-family: tahoma;
        margin-top: 1px;
        margin-right: 2px;
        position: absolute;
        top: 0;
        right: 0;
    }
    label{
        font-weight:300;
        font-size:small;
    }
    label::after{
        content:""\a"";
        white-space: pre;
    }
</style>";

		/// <summary>
		/// Three outcomes: loaded and successful renders the modal plus either the list or "No
		/// Shifts..."; still loading renders the spinner; a failed result renders "No Shifts". For
		/// example, a successful fetch of zero shifts with ShowDetails false gives "No Shifts...".
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(0, PageStyle);
			if (fb.Success && !isLoading)
			{
				// The window is emitted even while hidden so that setting IsDetailsModalVisible
				// from a row button can open it.
				RenderDetailsWindow(builder);

				if (GridData != null && GridData.Any())
				{
					RenderShiftList(builder);
					// Returning here keeps the empty-list branch below from running.
					return;
				}

				if (GridData != null && !GridData.Any() && !ShowDetails)
				{
					builder.OpenComponent<NoResultsComponent>(113);
					builder.AddComponentParameter(114, "DisplayString", "No Shifts...");
					builder.CloseComponent();
				}
			}
			else if (isLoading)
			{
				builder.OpenComponent<LoadingComponent>(115);
				builder.CloseComponent();
			}
			else
			{
				builder.OpenComponent<NoResultsComponent>(116);
				builder.AddComponentParameter(117, "DisplayString", "No Shifts");
				builder.CloseComponent();
			}
		}

		/// <summary>
		/// Builds a 90% sized modal Telerik window. State and Visible write back through callbacks,
		/// the title shows DetailsTitle, the body is delegated to RenderDetailsContent, and it has
		/// a single Close action.
		/// </summary>
		private void RenderDetailsWindow(RenderTreeBuilder builder)
		{
			builder.OpenComponent<TelerikWindow>(1);
			builder.AddComponentParameter(2, "Modal", true);
			builder.AddComponentParameter(3, "CloseOnOverlayClick", true);
			builder.AddComponentParameter(4, "Height", "90%");
			builder.AddComponentParameter(5, "Width", "90%");
			builder.AddComponentParameter(6, "MaxHeight", "90%");
			builder.AddComponentParameter(7, "State", DetailsModalState);
			builder.AddComponentParameter(8, "StateChanged",
				EventCallback.Factory.Create<WindowState>(this, state => DetailsModalState = state));
			builder.AddComponentParameter(9, "Visible", IsDetailsModalVisible);
			builder.AddComponentParameter(10, "VisibleChanged",
				EventCallback.Factory.Create<bool>(this, visible => IsDetailsModalVisible = visible));
			// Title, content and actions are child content, so they are passed as RenderFragment
			// attributes rather than plain parameters.
			builder.AddAttribute(11, "WindowTitle", (RenderFragment)(title => title.AddContent(12, DetailsTitle)));
			builder.AddAttribute(13, "WindowContent", (RenderFragment)RenderDetailsContent);
			builder.AddAttribute(24, "WindowActions", (RenderFragment)(actions =>
			{
				actions.OpenComponent<WindowAction>(25);
				actions.AddComponentParameter(26, "Name", "Close");
				actions.CloseComponent();
			}));
			builder.CloseComponent();
		}

		private void RenderDetailsContent(RenderTreeBuilder content)
		{
			switch (DetailsType)
			{
				case ScheduleEditType.Reclaim:
					content.OpenComponent<SwapShiftReclaimComponent>(14);
					content.AddComponentParameter(15, "ViewModel", swapShift);
					content.AddComponentParameter(16, "Schedule", schedule);
					// Lets the reclaim child push an updated shift back into schedule.
					content.AddComponentParameter(17, "ScheduleChanged",
						EventCallback.Factory.Create<EmpShift>(this, value => schedule = value));
					content.AddComponentParameter(18, "ShowWindow", IsDetailsModalVisible);
					content.AddComponentParameter(19, "ShowWindowChanged",
						EventCallback.Factory.Create<bool>(this, visible => IsDetailsModalVisible = visible));
					content.CloseComponent();
					break;
				case ScheduleEditType.Approve:
					content.OpenComponent<ApproveShiftComponent>(20);
					content.AddComponentParameter(21, "ViewModel", schedule);
					content.AddComponentParameter(22, "ShowWindow", IsDetailsModalVisible);
					content.AddComponentParameter(23, "ShowWindowChanged",
						EventCallback.Factory.Create<bool>(this, visible => IsDetailsModalVisible = visible));
					content.CloseComponent();
					break;
			}
		}

		/// <summary>
		/// Header row with count and total hours, e.g. shifts of 8 and 7.5 hours show "Shifts: 2"
		/// and "Hours: 15.50"; the table goes inside SafeAreaScrollView with OffsetHeight 107.
		/// </summary>
		private void RenderShiftList(RenderTreeBuilder builder)
		{
			builder.OpenElement(27, "div");
			builder.AddAttribute(28, "class", "container-fluid");
			builder.OpenElement(29, "div");
			builder.AddAttribute(30, "class", "row p-2 mb-1 mt-1");

			builder.OpenElement(31, "div");
			builder.AddAttribute(32, "class", "col-6");
			builder.AddMarkupContent(33, "<i class=\"k-icon k-font-icon k-i-copy k-color-primary\"></i> Shifts: ");
			builder.AddContent(34, GridData.Count());
			builder.CloseElement();
			builder.AddMarkupContent(35, " ");

			builder.OpenElement(36, "div");
			builder.AddAttribute(37, "class", "col-6 text-right");
			builder.AddMarkupContent(38, "<i class=\"k-icon k-font-icon k-i-parameter-date-time k-color-primary\"></i> Hours: ");
			builder.AddContent(39, GridData.Sum(s => s.Hours).ToString("N2"));
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(40, " ");

			builder.OpenComponent<SafeAreaScrollView>(41);
			builder.AddComponentParameter(42, "OffsetHeight", "107");
			builder.AddAttribute(43, "ChildContent", (RenderFragment)RenderShiftTable);
			builder.CloseComponent();
		}

		/// <summary>
		/// Opens five nested elements (div, div, div, table, tbody); the five CloseElement calls at
		/// the end must stay matched to them.
		/// </summary>
		private void RenderShiftTable(RenderTreeBuilder table)
		{
			table.OpenElement(44, "div");
			table.AddAttribute(45, "class", "container-fluid");
			table.OpenElement(46, "div");
			table.AddAttribute(47, "class", "row p-1 mb-2 mt-1");
			table.OpenElement(48, "div");
			table.AddAttribute(49, "class", "col-12");
			table.OpenElement(50, "table");
			table.AddAttribute(51, "class", "tb-scroll w-100 table table-responsive table-bordered table-striped");
			table.AddAttribute(52, "style", "font-size:11px !important;");
			table.OpenElement(53, "tbody");
			table.AddAttribute(54, "class", "w-100");

			// Rows follow the order of GridData as the service returned it.
			foreach (var item in GridData)
				RenderShiftRow(table, item);

			table.CloseElement();
			table.CloseElement();
			table.CloseElement();
			table.CloseElement();
			table.CloseElement();
		}

		/// <summary>
		/// Each row has a date cell (day name over month and day) and a cell holding a nested table
		/// with location, station and group, client, time range with hours, notes, action buttons
		/// and an inactive label. The approval badge follows the nested table, and a preview cell
		/// is added only for positive Ids. Sequence numbers repeat for every row because they mark
		/// code position, not items.
		/// </summary>
		private void RenderShiftRow(RenderTreeBuilder row, EmpShift item)
		{
			row.OpenElement(55, "tr");
			row.AddAttribute(56, "class", "w-100");

			row.OpenElement(57, "th");
			row.AddAttribute(58, "valign", "middle");
			row.AddAttribute(59, "class", "text-center");
			row.AddAttribute(60, "style", "min-width:80px;");
			row.AddContent(61, item.Start.ToString("ddd"));
			row.AddMarkupContent(62, "<br>");
			row.AddContent(63, item.Start.ToString("MMM dd"));
			row.CloseElement();
			row.AddMarkupContent(64, " ");

			row.OpenElement(65, "td");
			row.AddAttribute(66, "style", "width:100%; text-align:center;");
			row.OpenElement(67, "table");
			row.AddAttribute(68, "class", "table-striped w-100");

			row.OpenElement(69, "tr");
			row.AddAttribute(70, "class", "w-100");
			row.OpenElement(71, "th");
			row.AddAttribute(72, "width", "100%");
			row.AddContent(73, item.LocName);
			row.AddContent(74, " - ");
			row.AddContent(75, item.StnName);
			if (!string.IsNullOrEmpty(item.ShiftGroup))
			{
				row.OpenElement(76, "span");
				row.AddContent(77, " - ");
				row.AddContent(78, item.ShiftGroup);
				row.CloseElement();
			}
			row.CloseElement();
			row.CloseElement();

			if (!string.IsNullOrEmpty(item.CliName))
			{
				row.OpenElement(79, "tr");
				row.OpenElement(80, "th");
				row.AddContent(81, item.CliName);
				row.CloseElement();
				row.CloseElement();
			}

			row.OpenElement(82, "tr");
			row.OpenElement(83, "th");
			row.AddContent(84, FormatTime(item.Start));
			row.AddContent(85, " - ");
			row.AddContent(86, FormatTime(item.End));
			row.AddContent(87, " (");
			row.AddContent(88, item.Hours.ToString("N2"));
			row.AddMarkupContent(89, " h)");
			row.CloseElement();
			row.CloseElement();

			if (!string.IsNullOrEmpty(item.Notes))
			{
				row.OpenElement(90, "tr");
				row.OpenElement(91, "td");
				row.AddContent(92, item.Notes);
				row.CloseElement();
				row.CloseElement();
			}

			if (item.ShowReclaimLink)
			{
				row.OpenElement(93, "tr");
				row.OpenElement(94, "td");
				row.OpenElement(95, "button");
				row.AddAttribute(96, "class", "btn btn-sm btn-warning pad1");
				row.AddAttribute(97, "onclick",
					EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowReclaim(ScheduleEditType.Reclaim, item.Id)));
				row.AddContent(98, "RECLAIM");
				row.CloseElement();
				row.CloseElement();
				row.CloseElement();
			}

			if (item.ShowApproveLink)
			{
				row.OpenElement(99, "tr");
				row.OpenElement(100, "td");
				row.OpenElement(101, "button");
				row.AddAttribute(102, "class", "btn btn-sm btn-warning pad1");
				row.AddAttribute(103, "onclick",
					EventCallback.Factory.Create<MouseEventArgs>(this, () => ShowApprove(item.Id)));
				row.AddContent(104, "OK?");
				row.CloseElement();
				row.CloseElement();
				row.CloseElement();
			}

			if (!item.IsEnabled)
				row.AddMarkupContent(105, "<tr><td><span class=\"label bg-dark\">&nbsp; Inactive &nbsp;</span></td></tr>");

			// Closes the nested table; the badge below lands in the same cell after it.
			row.CloseElement();

			if (item.EmpApproved)
				row.AddMarkupContent(106, "<span class=\"badge bg-success\">OK</span>");

			// Closes the outer cell.
			row.CloseElement();

			if (item.Id > 0)
			{
				row.OpenElement(107, "td");
				row.OpenComponent<TelerikButton>(108);
				row.AddComponentParameter(109, "ButtonType", ButtonType.Button);
				row.AddComponentParameter(110, "Icon", FontIcon.Preview);
				row.AddComponentParameter(111, "Class", "h-100");
				row.AddComponentParameter(112, "OnClick",
					EventCallback.Factory.Create<MouseEventArgs>(this, () => PreviewItem(item)));
				row.CloseComponent();
				row.CloseElement();
			}

			row.CloseElement();
		}

		/// <summary>
		/// Omits minutes on the hour: 9:00 AM gives "9 AM" and 9:30 PM gives "9:30 PM"; the AM/PM
		/// designator follows the current culture.
		/// </summary>
		private static string FormatTime(DateTime time)
		{
			return time.Minute > 0 ? time.ToString("h:mm tt") : time.ToString("h tt");
		}

		/// <summary>
		/// Runs on every parameter change. If Range is null or empty no fetch happens, isLoading
		/// stays true and the spinner remains.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			isLoading = true;

			if (!string.IsNullOrEmpty(Range))
				await GetScheduleData();
		}

		private async Task GetScheduleData()
		{
			try
			{
				fb = await _services.ShiftService.GetEmpShiftList(StartDate, Range, EndDate);
				if (fb.Success && fb.Data != null)
				{
					// An empty successful result becomes a new empty list, which leads
					// BuildRenderTree to the "No Shifts..." message.
					GridData = fb.Data.Any() ? fb.Data.ToList() : new();
				}
				else
				{
					// "No data found!" is treated as a plain empty result with no toast. Any other
					// message raises a 5 second error toast, and a warning-typed result also
					// raises a warning toast.
					if (!string.IsNullOrEmpty(fb.Message) && !fb.Message.Equals("No data found!"))
						_notify.Error(fb.Message, 5000);
					if (!string.IsNullOrEmpty(fb.Message) && !fb.Message.Equals("No data found!") && fb.Type == FeedbackType.Warning)
						_notify.Warning(fb.Message, 5000);
					GridData = new();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
			isLoading = false;
		}

		/// <summary>
		/// The relative path is resolved against the app's base URI.
		/// </summary>
		private void PreviewItem(EmpShift item)
		{
			var id = item.Id;
			_navMgr.NavigateTo($"scheduledetail/{id}");
		}

		/// <summary>
		/// Clears schedule and swapShift before fetching so data from an earlier row is not shown.
		/// On failure the error toast lasts int.MaxValue milliseconds and the window still opens
		/// with an empty shift. The title reads, for example, "Reclaim - Detail".
		/// </summary>
		private async Task ShowReclaim(ScheduleEditType Type, int ShiftId)
		{
			schedule = new();
			swapShift = null!;
			fbShift = await _services.ShiftService.GetEmpShift(ShiftId);
			if (fbShift.Success && fbShift.Data is not null)
			{
				schedule = fbShift.Data;
				// Swap data is loaded only when the fetched shift offers a swap, reclaim or trade
				// link. Otherwise swapShift stays cleared.
				if (schedule.ShowSwapLink || schedule.ShowReclaimLink || schedule.ShowTradeLink)
				{
					fbSwap = await _services.ShiftService.GetEmpSwapShift(schedule.Id);
					// If the swap fetch fails, swapShift stays null.
					if (fbSwap.Success)
						swapShift = fbSwap.Data!;
				}
			}
			else
			{
				_notify.Error(fbShift.Message!, int.MaxValue);
				schedule = new();
			}
			DetailsType = Type;
			DetailsTitle = $"{Type} - Detail";
			IsDetailsModalVisible = true;
		}

		/// <summary>
		/// Follows the same steps as ShowReclaim without loading swap data, and always opens the
		/// Approve view titled "Approve - Detail".
		/// </summary>
		private async Task ShowApprove(int ShiftId)
		{
			schedule = new();
			fbShift = await _services.ShiftService.GetEmpShift(ShiftId);
			if (fbShift.Success && fbShift.Data is not null)
			{
				schedule = fbShift.Data;
			}
			else
			{
				_notify.Error(fbShift.Message!, int.MaxValue);
				schedule = new();
			}
			DetailsType = ScheduleEditType.Approve;
			DetailsTitle = $"{ScheduleEditType.Approve} - Detail";
			IsDetailsModalVisible = true;
		}
	}
}
