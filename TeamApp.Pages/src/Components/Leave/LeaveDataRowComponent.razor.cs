/*
 * Renders the leave entries of the cascaded Leave page as a stacked table: one outer row per
 * entry, holding a nested table with the date range, the day/hour/type details and the coloured
 * status, plus a pencil button that hands the entry back to the page's LeaveDataRow_Edit. The page
 * object is both the data source and the edit handler, so the component keeps no state of its own.
 * It rebuilds every row from LeaveView.Data on each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TeamApp.Models.Helpers;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamApp.ComponentLibrary.Components.Button;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.ComponentLibrary.Components.Grid;
using TeamWork.Core;
using static TeamApp.ComponentLibrary.Components.Grid.ColumnBase;
using System;
using Telerik.DataSource.Extensions;
using TeamWork.Logging;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Inputs;
using TeamApp.ComponentLibrary.Components.Inputs.Telerik;
using TeamApp.Models.Configuration.Validator;
using TeamApp.Models;
using TeamApp.ComponentLibrary.Components.Modal;

namespace TeamApp.Pages.Components.Leave
{
    public class LeaveDataRowComponent : ComponentBase
    {

        /// <summary>
        /// Supplied by an ancestor CascadingValue; when none is present it stays null and only the
        /// two style blocks are rendered.
        /// </summary>
        [CascadingParameter]
        public Pages.Leave.Leave LeaveView { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Emitted before the table so the status classes below take effect; only the 'granted'
            // and 'requested' statuses have a colour rule here.
            builder.AddMarkupContent(0, @"<style>
    .tb-scroll {
        display: block;
    }

    .leave-data-status-granted{
        color: green !important;
        font-weight: bold;
    }

    .leave-data-status-requested {
        color: goldenrod !important;
        font-weight: bold;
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

    label {
        font-weight: 300;
        font-size: small;
    }

        label::after {
            content: ""\a"";
            white-space: pre;
        }
</style>");

            if (LeaveView != null)
            {
                builder.OpenElement(1, "table");
                builder.AddAttribute(2, "class", "tb-scroll w-100 table table-responsive table-bordered table-striped");
                builder.AddAttribute(3, "style", "font-size:12px !important;");
                builder.OpenElement(4, "tbody");
                builder.AddAttribute(5, "class", "w-100");

                // Every iteration reuses the same sequence numbers 6 to 42; the renderer's diff
                // matches elements by these fixed numbers plus position, so they must stay
                // constants and not be computed per row.
                foreach (var row in LeaveView.Data)
                {
                    // A single-day entry shows one formatted date; the ' - ' and end date are
                    // appended only when End differs from Start, compared as full DateTime values
                    // including time of day.
                    string dates = row.Start.ToString("ddd MMM dd, yyyy");
                    if (row.End != row.Start)
                    {
                        dates += " - " + row.End.ToString("ddd MMM dd, yyyy");
                    }
                    // StatusText must be non-null; it sets both the CSS suffix and the shown text,
                    // so 'Granted' gives class leave-data-status-granted (green) and text
                    // 'GRANTED', while a status with no matching rule shows unstyled.
                    string statusClass = row.StatusText.ToLower();
                    string statusText = row.StatusText.ToUpper();
                    string typeName = row.TypeName;
                    // The 0.## format drops trailing zeros: 8 hours shows '8', 7.5 shows '7.5' and
                    // 7.333 shows '7.33'.
                    string details = $"Days: {row.Days} | Hours: {string.Format("{0:0.##}", row.Hours)} | Type: {typeName}";

                    builder.OpenElement(6, "tr");
                    builder.AddAttribute(7, "class", "w-100");

                    builder.OpenElement(8, "td");
                    builder.AddAttribute(9, "style", "width:100%");
                    builder.OpenElement(10, "table");
                    builder.AddAttribute(11, "class", "w-100");
                    builder.OpenElement(12, "tbody");
                    builder.AddAttribute(13, "class", "w-100");

                    // The header row holds only the date text; the two closes after it end the th
                    // and then this tr.
                    builder.OpenElement(14, "tr");
                    builder.OpenElement(15, "th");
                    builder.AddAttribute(16, "co");
                    builder.AddAttribute(17, "valign", "middle");
                    builder.AddAttribute(18, "class", "text-left");
                    builder.AddAttribute(19, "style", "min-width:80px; font-size: 1.2em");
                    builder.AddContent(20, dates);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(21, "\r\n                                ");

                    builder.OpenElement(22, "tr");
                    builder.OpenElement(23, "td");
                    builder.OpenElement(24, "strong");
                    builder.AddContent(25, details);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(26, "\r\n                                ");

                    builder.OpenElement(27, "tr");
                    builder.OpenElement(28, "td");
                    builder.OpenElement(29, "span");
                    builder.AddContent(30, "Status: ");
                    builder.OpenElement(31, "span");
                    builder.AddAttribute(32, "class", "leave-data-status-" + statusClass);
                    builder.AddContent(33, statusText);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();

                    // These three closes end the inner tbody, the inner table and the outer td, in
                    // that order.
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(34, "\r\n                    ");

                    builder.OpenElement(35, "td");
                    builder.AddAttribute(36, "valign", "middle");
                    builder.AddAttribute(37, "align", "center");
                    builder.AddAttribute(38, "width", "75");
                    builder.OpenComponent<Telerik.Blazor.Components.TelerikButton>(39);
                    builder.AddComponentParameter(40, "Class", "float-end");
                    // The lambda captures this iteration's row, and foreach gives each iteration
                    // its own variable, so each pencil button edits its own entry.
                    builder.AddComponentParameter(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LeaveView.LeaveDataRow_Edit(row)));
                    builder.AddComponentParameter(42, "Icon", Telerik.FontIcons.FontIcon.Pencil);
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            // Emitted after the table and outside the null check, so it renders even when
            // LeaveView is missing.
            builder.AddMarkupContent(43, @"<style>
    .leave-data-edit {
        cursor: pointer;
    }
</style>");
        }
    }
}
