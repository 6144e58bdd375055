/*
 * Gathers the current config, sessions, enterprise settings, UI culture and localized text behind
 * one service. Several session views are exposed side by side.
 */
using System.Globalization;
using System.Security.Cryptography;
using TeamWork.Core.Interface;


namespace TeamWork.Core;

/// <summary>
/// EnterpriseId appears here and on ISession, and this interface does not tie the two together.
/// </summary>
public interface IContextService
{
    ITeamWorkConfig Config { get; }
    ISession Session { get; }
    IEmployeeSession EmpSession { get; }
    IUserSession UserSession { get; }
    EnterpriseConfiguration EnterpriseConfiguration { get; }
    int EnterpriseId { get; }
    CultureInfo UICulture { get; }
    ILocalizationService UIText { get; }
}
