using TeamWork.Core;

namespace TeamApp.Models.ViewModels
{
    /// <summary>
    /// The server's answer to a sign-in: a GenericResponse whose Response is the session.
    /// </summary>
    public class TeamLoginResponse : GenericResponse
    {
        public new AuthResponse Response { get; set; }
    }
}
