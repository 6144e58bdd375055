/*
 * Renders the app shell in code: a Telerik root around a notification component, then either the
 * page body alone (logged out) or a toolbar of shortcut links plus an overlay drawer menu whose
 * content area hosts the body. Drawer items are rebuilt from the user's configuration at
 * initialization and on every navigation, and the current URL picks the selected item. The items
 * template decides, on each render, which groups are open and which chevron they show, while
 * clicks toggle groups or navigate and close the drawer. A JavaScript pinch-zoom script calls back
 * into the component to rescale the body through an inline CSS transform. The layout cascades
 * itself so pages can change the title or the menu-icon mode.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using TeamApp.ComponentLibrary.Components.Notifications;
using TeamApp.Services.Wrappers;
using TeamApp.State.User;
using TeamApp.State.View.MainLayout;
namespace TeamApp.Shared
{
    public class MainLayout : LayoutComponentBase
    {
        /// <summary>
        /// Holds an instance created here until the drawer first renders; the reference capture in
        /// BuildRootContent then replaces it with the rendered drawer that ToggleDrawer and
        /// NavigateToUrl act on.
        /// </summary>
        private TelerikDrawer<DrawerItem> Drawer { get; set; } = new TelerikDrawer<DrawerItem>();
        /// <summary>
        /// Compared by Url only: BuildDrawerItem adds k-selected on a match, and BuildDrawerItems
        /// opens the group containing it. It starts with a null Url, and the IsNullOrEmpty checks
        /// keep items without a Url from matching it.
        /// </summary>
        private DrawerItem SelectedItem { get; set; } = new DrawerItem();
        /// <summary>
        /// The last item passed to SelectedItemChangedHandler; BuildDrawerItems skips its
        /// auto-expand pass for this item, so a group the user just collapsed is not reopened
        /// because it holds the selected page.
        /// </summary>
        private DrawerItem ClickedItem { get; set; } = new DrawerItem();
        private double pinchValue { get; set; }
        /// <summary>
        /// Cumulative zoom factor, multiplied by each pinch step and kept within 0.5–2.0; reset to
        /// 1.0 when a pinch ends.
        /// </summary>
        private double currentScale = 1.0;
        /// <summary>
        /// Inline style for the inner body div in BuildBodyContent, rewritten by the JS-invokable
        /// zoom callbacks below.
        /// </summary>
        private string bodyContentStyle { get; set; } = "transform: scale(1.0); transform-origin: center center;";
        private double currentWidth = 100;
        private double currentHeight = 100;
        private double initialWidth = 100;
        private double initialHeight = 100;
        [Inject] private IJSRuntime JS { get; set; }
        [Inject] private ITeamWorkApiWrapper _services { get; set; }
        [Inject] private NavigationManager _nav { get; set; }
        [Inject] private MainLayoutViewState _mainLayoutViewState { get; set; }
        [Inject] private UserState _userState { get; set; }
        /// <summary>
        /// Lets descendants that receive this layout through the CascadingValue reach the injected
        /// state.
        /// </summary>
        public MainLayoutViewState MainLayoutViewState { get { return _mainLayoutViewState; } }
        public UserState UserState { get { return _userState; } }

        /// <summary>
        /// Emitted as raw markup after the root component; makes the drawer list scroll, colours
        /// the selected item and the toolbar, and removes padding around the drawer content.
        /// </summary>
        private const string LayoutStyles = @"<style>
    .k-drawer-items {
        height: 100%;
        overflow-y: scroll;
    }

    .k-drawer-overlay .k-drawer {
        padding-top: 40px;
    }

    .k-selected {
        color: #ffffff;
        background-color: #0d6efd;
    }

    .custom-header {
        width: 100%;
        background-color: #375a7f;
        color:silver;
        text-align:center;
        font-size:.9em;
    }

    .custom-toolbar {
        width: 100%;
        background-color: #375a7f;
        line-height: 10px;
        border-bottom: inset;
        border-bottom-width: 1px;
        color: #efefef;
        font-size: .9em;
    }

    .custom-toolbar a {
        color: #efefef;
    }
    .custom-toolbar a:hover {color:#fff;}

    .main-drawer-container .k-drawer-content {
        padding: 0;
        margin: 0;
    }
</style>";

        /// <summary>
        /// Everything else is rendered inside TelerikRootComponent, which the Telerik components in
        /// BuildRootContent need as an ancestor.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikRootComponent>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)BuildRootContent);
            builder.CloseComponent();
            builder.AddMarkupContent(2, LayoutStyles);
        }

        private void BuildRootContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NotificationComponent>(0);
            builder.CloseComponent();

            // The logged-out branch returns before the toolbar and drawer, so no reference capture
            // runs and Drawer keeps its initial instance.
            if (!_userState.IsUserLoggedIn())
            {
                // Without a login only the page content is shown
                builder.OpenRegion(1);
                BuildBodyContent(builder);
                builder.CloseRegion();
                return;
            }

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "id", "main-drawer-container");
            builder.AddAttribute(4, "class", "drawer-container");

            // Each helper numbers its frames from 0; the region gives it its own sequence scope so
            // those numbers cannot clash with this method's.
            builder.OpenRegion(5);
            BuildToolbar(builder);
            builder.CloseRegion();

            builder.OpenComponent<TelerikDrawer<DrawerItem>>(6);
            // The drawer gets the list as Data, but the ItemsTemplate below renders every item
            // itself.
            builder.AddAttribute(7, "Data", DrawerItems);
            builder.AddAttribute(8, "SelectedItemChanged", EventCallback.Factory.Create<DrawerItem>(this, item => SelectedItemChangedHandler(item)));
            // Follows MenuIcons, read from secure storage at initialization and changed through
            // UpdateMenuItems.
            builder.AddAttribute(9, "MiniMode", _mainLayoutViewState.MenuIcons);
            // Overlay mode floats the drawer over the content; navigation closes it by setting
            // Expanded to false.
            builder.AddAttribute(10, "Mode", DrawerMode.Overlay);
            builder.AddAttribute(11, "SelectedItem", SelectedItem);
            builder.AddAttribute(12, "ItemsTemplate", (RenderFragment<IEnumerable<DrawerItem>>)(items => itemsBuilder => BuildDrawerItems(itemsBuilder, items)));
            builder.AddAttribute(13, "DrawerContent", (RenderFragment)BuildBodyContent);
            builder.AddComponentReferenceCapture(14, component => Drawer = (TelerikDrawer<DrawerItem>)component);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void BuildToolbar(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "custom-toolbar d-flex align-items-center");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "flex-grow-1");
            builder.OpenComponent<TelerikButton>(4);
            // The menu button opens and closes the drawer through the captured reference.
            builder.AddAttribute(5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleDrawer));
            builder.AddAttribute(6, "Icon", (object)FontIcon.Menu);
            builder.AddAttribute(7, "FillMode", "flat");
            builder.CloseComponent();
            builder.OpenElement(8, "b");
            // Shows the shared view-state title, which pages change through UpdatePageTitle.
            builder.AddContent(9, _mainLayoutViewState.CurrentViewInfo.Title);
            builder.CloseElement();
            builder.CloseElement();

            //Shortcut buttons
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "me-2");

            // Every link gets its own region because BuildToolbarLink always uses sequence numbers
            // 0–3.
            builder.OpenRegion(12);
            BuildToolbarLink(builder, "/schedule", "bi bi-person-lines-fill");
            builder.CloseRegion();

            builder.OpenRegion(13);
            BuildToolbarLink(builder, "/leave", "bi bi-calendar-x");
            builder.CloseRegion();

            // Clock and card shortcuts follow the same configuration flags that add Clock and Card
            // under Time in CreateDrawerItems.
            if (_userState.Configuration.Time.ShowClock)
            {
                builder.OpenRegion(14);
                BuildToolbarLink(builder, "/time/clock", "bi bi-clock");
                builder.CloseRegion();
            }

            if (_userState.Configuration.Time.ShowCard)
            {
                builder.OpenRegion(15);
                BuildToolbarLink(builder, "/time/card", "bi bi-grid-3x2");
                builder.CloseRegion();
            }

            builder.OpenRegion(16);
            BuildToolbarLink(builder, "/swapboard", "bi bi-signpost-2");
            builder.CloseRegion();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildToolbarLink(RenderTreeBuilder builder, string url, string iconClass)
        {
            builder.OpenElement(0, "a");
            builder.AddAttribute(1, "class", "btn btn-sm");
            // The lambda captures this link's url; clicking navigates and closes the drawer.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateToUrl(url)));
            // The icon is raw markup built from iconClass; every caller here passes a Bootstrap
            // icon class literal.
            builder.AddMarkupContent(3, $"<i class=\"{iconClass}\"></i>");
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a flat list: each top-level item, then its children directly after it when
        /// expanded. It also sets Expanded and Icon on the items while rendering, so that state
        /// lives on the DrawerItem objects.
        /// </summary>
        private void BuildDrawerItems(RenderTreeBuilder builder, IEnumerable<DrawerItem> items)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-drawer-items");
            builder.AddAttribute(2, "role", "menubar");
            builder.AddAttribute(3, "aria-orientation", "vertical");
            builder.OpenElement(4, "ul");

            foreach (var item in items)
            {
                // Group items without any children are hidden
                if ((item.Text == "Time" || item.Text == "Organization" || item.Text == "My Setup") && !item.Children.Any())
                {
                    continue;
                }

                // For every group except the one just clicked, a child whose Url equals
                // SelectedItem.Url forces the group open with a down chevron; otherwise a
                // collapsed group gets a right chevron. Example: after navigating to /time/card
                // the list is rebuilt with Expanded false, yet Time renders open because its Card
                // child matches.
                if (item.Children != null && item != ClickedItem)
                {
                    foreach (var child in item.Children)
                    {
                        if (!string.IsNullOrEmpty(child.Url) && child.Url == SelectedItem.Url)
                        {
                            item.Expanded = true;
                            item.Icon = FontIcon.ChevronDownArrow;
                        }
                    }
                    if (!item.Expanded)
                    {
                        item.Icon = FontIcon.ChevronRightArrow;
                    }
                }

                // The region keeps BuildDrawerItem's fixed sequence numbers separate for each item
                // in the loop.
                builder.OpenRegion(5);
                BuildDrawerItem(builder, item);
                builder.CloseRegion();

                // Children go into the same ul right after their parent; their Level of 1 becomes
                // the k-level-1 class.
                if (item.Children != null && item.Expanded)
                {
                    foreach (var child in item.Children)
                    {
                        builder.OpenRegion(6);
                        BuildDrawerItem(builder, child);
                        builder.CloseRegion();
                    }
                }
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildDrawerItem(RenderTreeBuilder builder, DrawerItem item)
        {
            // Groups and items without a Url never get k-selected, the class that LayoutStyles
            // highlights.
            string selectedClass = !string.IsNullOrEmpty(item.Url) && item.Url == SelectedItem.Url ? "k-selected" : string.Empty;

            builder.OpenElement(0, "li");
            // Clicks on groups and leaves both go to SelectedItemChangedHandler, which toggles
            // groups and navigates for leaves.
            builder.AddAttribute(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedItemChangedHandler(item)));
            builder.AddAttribute(2, "class", "k-drawer-item " + selectedClass + " k-level-" + item.Level);
            builder.OpenComponent<TelerikFontIcon>(3);
            builder.AddAttribute(4, "Icon", item.Icon);
            builder.AddAttribute(5, "IconClass", item.IconClass);
            builder.CloseComponent();
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "k-item-text");
            builder.AddContent(8, item.Text);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Used both as the drawer content and on its own when logged out. The outer div scrolls,
        /// the inner div carries the zoom transform, and the routed page is wrapped in a
        /// CascadingValue of this layout.
        /// </summary>
        private void BuildBodyContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "zoom-container");
            builder.AddAttribute(2, "style", "width: 100%; height: 100%; overflow: auto;");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", bodyContentStyle);
            builder.AddElementReferenceCapture(5, reference => BodyContent = reference);
            builder.OpenComponent<CascadingValue<MainLayout>>(6);
            builder.AddAttribute(7, "Value", this);
            // Body is the routed page content supplied through LayoutComponentBase.
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddContent(0, Body)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Subscribes to navigation, loads the menu-icon preference, checks login, builds the
        /// drawer items and re-renders.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            _nav.LocationChanged += LocationChanged;
            var value = await Microsoft.Maui.Storage.SecureStorage.Default.GetAsync("ShowMenuIcons");
            // Only the exact stored string "Yes" turns icons on; a missing key (null) or any other
            // value turns them off.
            if (value != null && value == "Yes")
            {
                MainLayoutViewState.MenuIcons = true;
            }
            else
            {
                MainLayoutViewState.MenuIcons = false;
            }
            // When logged out, Authenticate redirects to the login page, and CreateDrawerItems
            // still runs, building just Home and Login.
            Authenticate();
            CreateDrawerItems();
            // InvokeAsync runs the re-render on the renderer's dispatcher after the awaited
            // storage read.
            await InvokeAsync(StateHasChanged);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The script is initialised once, after the body elements exist in the page.
            if (firstRender)
            {
                await InitPinchZoomAsync();
            }
        }

        private async Task InitPinchZoomAsync()
        {
            // The script must define pinchZoomFunctions.init; the DotNetObjectReference is how it
            // calls the three JSInvokable methods below.
            await JS.InvokeVoidAsync("pinchZoomFunctions.init", DotNetObjectReference.Create(this));
        }

        [JSInvokable]
        public void OnPinchUpdated(double scale, double midPointX, double midPointY)
        {
            // Each update's scale multiplies the running factor. Example: 1.0 × 1.5 = 1.5, then
            // 1.5 × 1.5 = 2.25, which is clamped to 2.0. Invariant formatting keeps a '.' decimal
            // separator, which CSS needs in every culture.
            currentScale *= scale;
            currentScale = Math.Clamp(currentScale, 0.5, 2.0);
            bodyContentStyle = FormattableString.Invariant($"transform: scale({currentScale}); transform-origin: {midPointX}px {midPointY}px; transition: transform 0.5s ease;");
            StateHasChanged();
        }
        [JSInvokable]
        public void OnPinchEnded()
        {
            // When the pinch ends the body animates back to scale 1 around its centre.
            currentScale = 1.0;
            bodyContentStyle = FormattableString.Invariant($"transform: scale({currentScale}); transform-origin: center center; transition: transform 0.5s ease;");
            StateHasChanged();
        }

        [JSInvokable]
        public void OnDoubleTapZoom(double tapX, double tapY)
        {
            // Only a factor of exactly 1.0 zooms to 2.0; any other factor, such as 1.5 left by a
            // pinch, returns to 1.0.
            currentScale = currentScale == 1.0 ? 2.0 : 1.0; //toggle zoom on and off
            currentWidth = initialWidth * currentScale;
            currentHeight = initialHeight * currentScale;
            bodyContentStyle = FormattableString.Invariant($"transform: scale({currentScale}); transform-origin: {tapX}px {tapY}px; transition: transform 0.5s ease;");
            StateHasChanged();
        }

        /// <summary>
        /// Pages call this through the cascaded layout; the title sits in shared view state, and
        /// the re-render updates the toolbar.
        /// </summary>
        public void UpdatePageTitle(string value)
        {
            MainLayoutViewState.CurrentViewInfo.Title = value;
            StateHasChanged();
        }

        /// <summary>
        /// Changes only the in-memory MiniMode setting; the ShowMenuIcons value read from storage
        /// at initialization is not written here.
        /// </summary>
        public void UpdateMenuItems(bool value)
        {
            MainLayoutViewState.MenuIcons = value;
            StateHasChanged();
        }

        /// <summary>
        /// Every navigation re-checks login and rebuilds the items, so login or configuration
        /// changes show up, and group expansion resets to the URL-driven state.
        /// </summary>
        private void LocationChanged(object? sender, Microsoft.AspNetCore.Components.Routing.LocationChangedEventArgs e)
        {
            Authenticate();
            CreateDrawerItems();
        }

        private ElementReference BodyContent;

        //Drawer section
        private List<DrawerItem> DrawerItems { get; set; } = new List<DrawerItem>();
        /// <summary>
        /// A menu node: Level 0 for top-level entries and 1 for children; a non-null Children list
        /// marks a group.
        /// </summary>
        public class DrawerItem
        {
            public string Text { get; set; }
            public FontIcon? Icon { get; set; }
            public string IconClass { get; set; }
            public string Url { get; set; }
            public bool Separator { get; set; }
            public List<DrawerItem>? Children { get; set; }
            public bool Expanded { get; set; }
            public int Level { get; set; }
            public string Description { get; set; }
        }

        private void Authenticate()
        {
            if (!IsAuthenticated())
            {
                NavigateToUrl("user/login");
            }
        }

        /// <summary>
        /// Returns false only when the user is not logged in and the base-relative URL is anything
        /// other than exactly "user/login". Example: "user/login" while logged out returns true, so
        /// the login page itself does not redirect, but "user/login?x=1" does not match.
        /// </summary>
        private bool IsAuthenticated()
        {
            var url = _nav.BaseUri;
            if (_nav.Uri.Replace(url, string.Empty) == "user/login" &&!_userState.IsUserLoggedIn())
            {
                return true;
            }
            else
            {
                if (!_userState.IsUserLoggedIn())
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Builds fresh DrawerItem objects every time, so Expanded flags from earlier clicks are
        /// dropped. Configuration flags decide which leaves and groups appear, and a logged-out
        /// user gets only Home and Login.
        /// </summary>
        private void CreateDrawerItems()
        {
            DrawerItems = new List<DrawerItem>();
            var logout = new DrawerItem();
            var home = new DrawerItem() { Text = "Home", Icon = FontIcon.Monitor, Url = "/" };
            var shifts = new DrawerItem() { Text = "Shifts", IconClass = "bi bi-person-lines-fill", Url = "/schedule" };
            var swapboard = new DrawerItem() { Text = "Swapboard", IconClass = "bi bi-signpost-2", Url = "/swapboard" };
            var time = new DrawerItem() { Text = "Time", Icon = FontIcon.ChevronRightArrow, Children = new List<DrawerItem>() };
            var timeClock = new DrawerItem() { Text = "Clock", Icon = FontIcon.Clock2, Url = "/time/clock", Level = 1 };
            var timeCard = new DrawerItem() { Text = "Card", IconClass = "bi bi-grid-3x2", Url = "/time/card", Level = 1 };
            var timesheet = new DrawerItem() { Text = "Timesheet", Icon = FontIcon.Plant, Url = "/time/timesheet", Level = 1 };
            var coworkers = new DrawerItem() { Text= "Coworkers", IconClass = "bi bi-people-fill", Url = "/coworkers", Level = 1 };
            var totals = new DrawerItem() { Text = "Totals", Icon = FontIcon.FlagCheckered, Url = "/totals" };
            var leave = new DrawerItem() { Text = "Leave", IconClass = "bi bi-calendar-x", Url = "/leave" };
            var company = new DrawerItem() { Text = "Organization", Icon = FontIcon.ChevronRightArrow, Children = new List<DrawerItem>()  };
            var allSchedule = new DrawerItem() { Text = "All Shifts", Icon = FontIcon.Table, Url = "/schedule/full", Level = 1 };
            var mySetup = new DrawerItem() { Text = "My Setup", Icon = FontIcon.ChevronRightArrow, Children = new List<DrawerItem>()  };
            var profile = new DrawerItem() { Text = "Profile", Icon = FontIcon.GlobeFill, Url = "/user/profile", Level = 1 };
            var notifications = new DrawerItem() { Text = "Notifications", Icon = FontIcon.Hockey, Url = "/push", Level = 1 };
            var website = new DrawerItem() { Text = "Website", Icon = FontIcon.ExternalLink, Url = "/weblinks", Level = 1 };

            var attendance = new DrawerItem() { Text = "Attendance", IconClass = "bi bi-person-check", Url = "/time/attendance", Level = 1 };

            // The last entry becomes Logout or Login, depending on login state.
            if (_userState.IsUserLoggedIn())
            {
                logout = new DrawerItem() { Text = "Logout", Icon = FontIcon.Ticket, Url = "user/logout" };
            }
            else
            {
                logout = new DrawerItem() { Text = "Login", Icon = FontIcon.Ticket, Url = "user/login" };
            }


            DrawerItems.Add(home);
            if (_userState.IsUserLoggedIn())
            {
                DrawerItems.Add(shifts);
                if (_userState.Configuration.Leave.Show)
                {
                    DrawerItems.Add(leave);
                }
                if (_userState.Configuration.Swap.Show)
                {
                    DrawerItems.Add(swapboard);
                }
                if (_userState.Configuration.Time.Show)
                {
                    DrawerItems.Add(time);
                    // Time's children come in a fixed order: Clock and Card when enabled,
                    // Timesheet always, then Attendance when enabled.
                    if (_userState.Configuration.Time.ShowClock)
                    {
                        time.Children.Add(timeClock);
                    }
                    if (_userState.Configuration.Time.ShowCard)
                    {
                        time.Children.Add(timeCard);
                    }
                    time.Children.Add(timesheet);

                    if (_userState.Configuration.Time.ShowAttendance)
                    {
                        time.Children.Add(attendance);
                    }
                }
                DrawerItems.Add(totals);
                DrawerItems.Add(company);
                // Organization gets All Shifts only when others' schedules may be shown; Coworkers
                // is always added.
                if (_userState.Configuration.Schedule.ShowOthersSchedules)
                {
                    company.Children.Add(allSchedule);
                }
                company.Children.Add(coworkers);
                DrawerItems.Add(mySetup);
                mySetup.Children.Add(profile);
                mySetup.Children.Add(notifications);
                mySetup.Children.Add(website);

            }
            DrawerItems.Add(logout);


            string currentUrl = _nav.ToBaseRelativePath(_nav.Uri);

            // If the URL is empty or only contains the base URL, assume it's the homepage
            if (string.IsNullOrEmpty(currentUrl))
            {
                currentUrl = "/"; // Matches the home Url in DrawerItems
            }

            // Only top-level items are scanned. On a child page such as /time/card nothing
            // matches, and SelectedItem keeps the child set by the click that navigated there.
            foreach (var item in DrawerItems)
            {
                if (item.Url?.TrimStart('/') == currentUrl.TrimStart('/'))
                {
                    SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Acts on the drawer captured during rendering; before the first logged-in render this is
        /// still the initial instance.
        /// </summary>
        private async Task ToggleDrawer()
        {
            await Drawer.ToggleAsync();
        }
        /// <summary>
        /// Records the click, then either toggles a group's expansion and chevron or, for an item
        /// with a Url, selects it, navigates and closes the drawer. A null item only triggers a
        /// re-render.
        /// </summary>
        private void SelectedItemChangedHandler(DrawerItem item)
        {
            if (item != null)
            {

                ClickedItem = item;

                if (!string.IsNullOrEmpty(item.Url))
                {
                    SelectedItem = item;
                }

                if (item.Children?.Any() == true)
                {
                    item.Expanded = !item.Expanded;
                    // The chevron follows the toggle; any icon other than the right arrow becomes
                    // the right arrow.
                    if (item.Icon == FontIcon.ChevronRightArrow)
                        item.Icon = FontIcon.ChevronDownArrow;
                    else
                        item.Icon = FontIcon.ChevronRightArrow;
                }

                // Close the drawer
                if (!string.IsNullOrEmpty(item.Url))
                {
                    // Navigation raises LocationChanged, which rebuilds DrawerItems with new
                    // objects. SelectedItem still highlights by Url, and ClickedItem no longer
                    // equals any item, so its exclusion lasts only until the next navigation.
                    _nav.NavigateTo(item.Url);
                    Drawer.Expanded = false;
                }
            }
            StateHasChanged();
        }


        // Handle navigation and close the drawer
        private void NavigateToUrl(string url)
        {
            // Used by the toolbar links and by Authenticate; during initialization Drawer is still
            // the unrendered instance, so closing it there changes nothing on screen.
            _nav.NavigateTo(url);
            Drawer.Expanded = false;
            StateHasChanged(); // Refresh the UI if necessary
        }

    }
}
