// Stands in for Telerik UI for Blazor: the dialog service TelerikRootComponent cascades.
namespace Telerik.Blazor
{
    /// <summary>
    /// Opens predefined dialogs in the root component. AlertAsync completes when the user presses OK.
    /// </summary>
    public class DialogFactory
    {
        internal readonly List<(string Text, string Title, TaskCompletionSource Closed)> Alerts = new();
        internal event Action Changed;

        public Task AlertAsync(string text, string title = null)
        {
            var closed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            Alerts.Add((text, title, closed));
            Changed?.Invoke();
            return closed.Task;
        }

        internal void Close()
        {
            var alert = Alerts[0];
            Alerts.RemoveAt(0);
            alert.Closed.SetResult();
            Changed?.Invoke();
        }
    }
}
