/*
 * Extends ISession with the enterprise user, folder and local user ids.
 */
namespace TeamWork.Core
{
    public interface IUserSession : ISession
    {
        int EnterpriseUserId { get; }
        int FolderId { get; }
        int LocalUserId { get; }
    }
}
