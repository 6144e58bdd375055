/*
 * A session that also carries a client id on top of ISession.
 */
namespace TeamWork.Core
{
    public interface IClientSession : ISession
    {
        int ClientId { get; }
    }
}
