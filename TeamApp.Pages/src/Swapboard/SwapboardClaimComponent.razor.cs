/*
 * Renders a list of swap checks as a Telerik grid grouped by each item's Group value, or an info
 * alert when the list is empty. Each group header shows whether every check in the group passed,
 * and each row shows its check text and a Yes/No status. When the grid initialises,
 * OnStateInitHandler applies the grouping and starts fully passing groups collapsed, so only
 * groups with a failure open expanded.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.Models.ViewModels;

namespace TeamApp.Pages.Swapboard;

public class SwapboardClaimComponent : ComponentBase
{
    [Parameter]
    public IEnumerable<SwapCheckVM> Items { get; set; }

    private SwapCheckVM _expandedItem;

    /// <summary>
    /// Sequence numbers are fixed literals, so the renderer can match frames between renders when
    /// diffing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Items.Any())
        {
            builder.OpenComponent<TelerikGrid<SwapCheckVM>>(0);
            builder.AddAttribute(1, "Data", Items);
            builder.AddAttribute(2, "Groupable", true);
            builder.AddAttribute(3, "Pageable", false);
            builder.AddAttribute(4, "OnStateInit", EventCallback.Factory.Create<GridStateEventArgs<SwapCheckVM>>(this, OnStateInitHandler));
            builder.AddAttribute(5, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(6);
                columns.AddAttribute(7, "Field", "Group");
                // The column stays hidden but groupable, so its GroupHeaderTemplate still draws
                // the header for the grouping set in OnStateInitHandler.
                columns.AddAttribute(8, "Visible", (bool?)false);
                columns.AddAttribute(9, "Groupable", true);
                columns.AddAttribute(10, "GroupHeaderTemplate", (RenderFragment<GridGroupHeaderTemplateContext>)(context => header =>
                {
                    // A group counts as failed when any item with that Group value has Passed
                    // false; one failing check among five marks the whole header red.
                    bool failed = Items.Any(a => a.Group == (string)context.Value && !a.Passed);

                    header.OpenElement(11, "span");
                    // A passing header gets "text-primary text-primary", and a failing one gets
                    // "text-primary text-danger font-weight-bold".
                    header.AddAttribute(12, "class", "text-primary " + (failed ? "text-danger font-weight-bold" : "text-primary"));
                    header.AddContent(13, context.Value);
                    header.AddContent(14, " ");
                    header.AddContent(15, failed ? "- Not Passed " : "- Ok");
                    if (failed)
                    {
                        header.OpenComponent<TelerikFontIcon>(16);
                        header.AddAttribute(17, "Icon", (FontIcon?)FontIcon.ExclamationCircle);
                        header.CloseComponent();
                    }
                    else
                    {
                        header.OpenComponent<TelerikFontIcon>(18);
                        header.AddAttribute(19, "Icon", (FontIcon?)FontIcon.CheckCircle);
                        header.CloseComponent();
                    }
                    header.CloseElement();
                }));
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(21);
                columns.AddAttribute(22, "Field", "Text");
                columns.AddAttribute(23, "Groupable", false);
                columns.AddAttribute(24, "Title", "Check");
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(26);
                columns.AddAttribute(27, "Field", "Passed");
                columns.AddAttribute(28, "Groupable", false);
                columns.AddAttribute(29, "Title", "Status");
                columns.AddAttribute(30, "Width", "100px");
                columns.AddAttribute(31, "MinResizableWidth", 100m);
                // The grid passes the row as object, so it is cast back to SwapCheckVM to read
                // Passed.
                columns.AddAttribute(32, "Template", (RenderFragment<object>)(context => cell =>
                {
                    SwapCheckVM check = (SwapCheckVM)context;

                    cell.OpenElement(33, "span");
                    cell.AddAttribute(34, "class", check.Passed ? "" : "text-danger");
                    cell.AddContent(35, check.Passed ? "Yes" : "No");
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }));
            builder.CloseComponent();
            // Returning here keeps the "No Items" markup out of a render that already produced the
            // grid.
            return;
        }

        builder.AddMarkupContent(36, "<div class=\"alert alert-info text-center\">No Items</div>");
    }

    /// <summary>
    /// Selecting the item that is already stored clears it, and selecting any other item replaces
    /// it, so at most one item is held at a time.
    /// </summary>
    private void Toggle(SwapCheckVM item)
    {
        if (item.Equals(_expandedItem))
        {
            _expandedItem = null;
            return;
        }

        _expandedItem = item;
    }
    private void OnStateInitHandler(GridStateEventArgs<SwapCheckVM> args)
    {
        // The collapsed indices below assume the grid orders groups by ascending group value, so
        // the groups are sorted by key here as well. If the grid sorts group values differently,
        // the wrong groups would start collapsed.
        List<SwapCheckVM> items = Items.Any() ? Items.ToList() : new List<SwapCheckVM>();

        List<int> groupIndices = new List<int>();
        // Groups are numbered by their position after ordering by key, and those positions become
        // the collapsed indices.
        var groups = items.GroupBy(g => g.Group).OrderBy(g => g.Key);

        var index = 0;

        foreach (var group in groups)
        {
            // A group is collapsed only when none of its items failed. With groups A (all passed),
            // B (one failed) and C (all passed), the indices are [0, 2], so B alone starts
            // expanded.
            if (!group.Any(a => !a.Passed))
            {
                groupIndices.Add(index);
            }

            index++;
        }

        GridState<SwapCheckVM> state = new GridState<SwapCheckVM>
        {
            GroupDescriptors = new List<Telerik.DataSource.GroupDescriptor>
            {
                new Telerik.DataSource.GroupDescriptor
                {
                    // The member name must match the hidden column's "Group" field for the header
                    // template to apply.
                    Member = "Group",
                    MemberType = typeof(string)
                }
            },
            CollapsedGroups = groupIndices
        };

        args.GridState = state;
    }

}
