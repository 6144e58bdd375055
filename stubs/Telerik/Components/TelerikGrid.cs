// Stands in for Telerik UI for Blazor: TelerikGrid, a plain table of Data with its columns, grouping and paging.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Columns come from GridColumns. A page may group the rows by one field in OnStateInit; a group
    /// header then opens and closes its group. With Pageable the rows are shown PageSize at a time.
    /// </summary>
    public class TelerikGrid<TItem> : ComponentBase, IGridColumnOwner
    {
        private readonly List<GridColumn> columns = new();
        private GridState<TItem> state = new();
        private int page;

        [Parameter] public IEnumerable<TItem> Data { get; set; }
        [Parameter] public RenderFragment GridColumns { get; set; }
        [Parameter] public EventCallback<GridStateEventArgs<TItem>> OnStateInit { get; set; }
        /// <summary>
        /// Groupable, Resizable and ScrollMode are taken but not used in this stub. It draws no
        /// group panel, no column resizing and no virtual scrolling, all of which Telerik's grid
        /// provides when these are set; grouping here comes only from the state set in OnStateInit.
        /// </summary>
        [Parameter] public bool Groupable { get; set; }
        [Parameter] public bool Pageable { get; set; }
        [Parameter] public int PageSize { get; set; } = 10;
        [Parameter] public bool Resizable { get; set; }
        [Parameter] public GridScrollMode ScrollMode { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public string Class { get; set; }

        public void AddColumn(GridColumn column)
        {
            columns.Add(column);
            StateHasChanged();
        }

        public void RemoveColumn(GridColumn column) => columns.Remove(column);

        protected override async Task OnInitializedAsync()
        {
            var args = new GridStateEventArgs<TItem> { GridState = state };
            await OnStateInit.InvokeAsync(args);
            state = args.GridState ?? state;
        }

        private void ToggleGroup(int index)
        {
            if (!state.CollapsedGroups.Remove(index))
            {
                state.CollapsedGroups.Add(index);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var shown = columns.Where(c => c.Visible != false).ToList();
            var rows = (Data ?? Enumerable.Empty<TItem>()).ToList();
            string groupField = state.GroupDescriptors?.FirstOrDefault()?.Member;
            // While rows are grouped, this stub does not page them and shows all rows on one page.
            // Telerik's grid pages grouped rows as well.
            int pages = Pageable && PageSize > 0 && groupField == null ? Math.Max(1, (rows.Count + PageSize - 1) / PageSize) : 1;
            page = Math.Min(page, pages - 1);
            if (pages > 1)
            {
                rows = rows.Skip(page * PageSize).Take(PageSize).ToList();
            }

            builder.OpenComponent<CascadingValue<IGridColumnOwner>>(0);
            builder.AddComponentParameter(1, "Value", this);
            builder.AddComponentParameter(2, "IsFixed", true);
            builder.AddComponentParameter(3, "ChildContent", GridColumns);
            builder.CloseComponent();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-grid " + Class);
            builder.AddAttribute(6, "style", Height == null ? null : $"height:{Height};overflow:auto");
            builder.OpenElement(7, "table");
            builder.AddAttribute(8, "class", "k-grid-table table table-sm table-striped mb-0");
            builder.OpenElement(9, "thead");
            builder.OpenElement(10, "tr");
            foreach (var column in shown)
            {
                builder.OpenElement(11, "th");
                builder.AddAttribute(12, "style", column.Width == null ? null : "width:" + column.Width);
                builder.AddContent(13, column.Title ?? column.Field);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "tbody");
            if (groupField == null)
            {
                RenderRows(builder, rows, shown);
            }
            else
            {
                // Groups are shown in ascending order of their values.
                int index = 0;
                foreach (var group in rows.GroupBy(row => row.GetFieldValue(groupField)).OrderBy(group => group.Key))
                {
                    int groupIndex = index++;
                    bool collapsed = state.CollapsedGroups.Contains(groupIndex);
                    var template = columns.FirstOrDefault(c => c.Field == groupField)?.GroupHeaderTemplate;
                    builder.OpenElement(15, "tr");
                    builder.AddAttribute(16, "class", "k-grouping-row");
                    builder.OpenElement(17, "td");
                    builder.AddAttribute(18, "colspan", Math.Max(shown.Count, 1));
                    builder.AddAttribute(19, "role", "button");
                    builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, () => ToggleGroup(groupIndex)));
                    builder.AddContent(21, collapsed ? "\u25B8 " : "\u25BE ");
                    if (template != null)
                    {
                        builder.AddContent(22, template(new GridGroupHeaderTemplateContext { Value = group.Key }));
                    }
                    else
                    {
                        builder.AddContent(23, $"{groupField}: {group.Key}");
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    if (!collapsed)
                    {
                        RenderRows(builder, group, shown);
                    }
                }
            }
            builder.CloseElement();

            if (shown.Any(c => c.FooterTemplate != null))
            {
                builder.OpenElement(24, "tfoot");
                builder.OpenElement(25, "tr");
                foreach (var column in shown)
                {
                    builder.OpenElement(26, "td");
                    builder.AddContent(27, column.FooterTemplate);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            if (pages > 1)
            {
                // This pager has only previous and next buttons and a "Page x of y" label.
                // Telerik's pager also lists the page numbers.
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "k-pager d-flex align-items-center gap-2 p-1");
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", "btn btn-sm btn-light");
                builder.AddAttribute(33, "disabled", page == 0);
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create(this, () => page--));
                builder.AddContent(35, "\u2039");
                builder.CloseElement();
                builder.AddContent(36, $"Page {page + 1} of {pages}");
                builder.OpenElement(37, "button");
                builder.AddAttribute(38, "type", "button");
                builder.AddAttribute(39, "class", "btn btn-sm btn-light");
                builder.AddAttribute(40, "disabled", page == pages - 1);
                builder.AddAttribute(41, "onclick", EventCallback.Factory.Create(this, () => page++));
                builder.AddContent(42, "\u203A");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private static void RenderRows(RenderTreeBuilder builder, IEnumerable<TItem> rows, List<GridColumn> shown)
        {
            foreach (TItem row in rows)
            {
                builder.OpenElement(43, "tr");
                foreach (var column in shown)
                {
                    builder.OpenElement(44, "td");
                    if (column.Template != null)
                    {
                        builder.AddContent(45, column.Template(row));
                    }
                    else
                    {
                        builder.AddContent(46, row.GetFieldValue(column.Field)?.ToString());
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
    }
}
