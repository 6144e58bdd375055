/*
 * Layout-wide view state: whether menu icons show, and the current view's title, which reads "Not
 * Set" until a view assigns one.
 */
namespace TeamApp.State.View.MainLayout
{
	public class MainLayoutViewState
	{
		public MainLayoutViewState()
		{
			CurrentViewInfo = new Components.CurrentViewInfo() { Title = "Not Set" };
		}

		public bool MenuIcons { get; set; }

		public Components.CurrentViewInfo CurrentViewInfo { get; set; }
	}
	namespace Components
	{
		public class CurrentViewInfo
		{
			private string title = null;
			public string Title { get; set; }
		}
	}
}
