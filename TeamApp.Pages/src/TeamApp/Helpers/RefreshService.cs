namespace TeamApp.Helpers;

/// <summary>
/// Tells the open pages that listen (the clock) to load their data again.
/// </summary>
public class RefreshService
{
    public event Action OnRefreshRequested;

    public void RequestRefresh() => OnRefreshRequested?.Invoke();
}
