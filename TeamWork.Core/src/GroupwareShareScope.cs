/*
 * Share scopes, with explicit values 0 to 4.
 */
namespace TeamWork.Core
{
    public enum GroupwareShareScope
    {
        Folder = 0,
        Location = 1,
        Employee = 2,
        User = 3,
        Client=4
    }
}
