/*
 * Roles start at 1, with implicit values Support 2 and Admin 3; Default aliases User, and 0 has no
 * name.
 */
namespace Braredex.Vikings.Server.API
{
    public enum UserRole
    {
        User = 1,
        Support,
        Admin,
        Default = User
    }
}
