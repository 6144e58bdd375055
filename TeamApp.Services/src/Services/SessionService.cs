/*
 * Holds the current SSOSession in memory and raises SessionChanged on each SetSession.
 */
using TeamApp.Models.ViewModels;

namespace TeamApp.Services.Services;

public class SessionService
{
    public SSOSession CurrentSession { get; private set; }

    public void SetSession(SSOSession session)
    {
        CurrentSession = session;
        SessionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Clearing does not raise SessionChanged; only SetSession notifies subscribers.
    /// </summary>
    public void ClearSession()
    {
        CurrentSession = null;
    }
    public event EventHandler<EventArgs> SessionChanged = delegate { };
}
