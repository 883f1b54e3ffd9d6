/*
 * Internal states for customer contacts: showing, editing or adding users.
 */
namespace CydeDor.Forms.Administration
{
    internal enum CustomerContactsState
    {
        ShowUsers,
        EditUser,
        NewUser,
        JustNewUser
    }
}
