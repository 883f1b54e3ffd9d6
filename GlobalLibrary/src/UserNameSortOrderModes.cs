/*
 * Order of name parts for users: last name first, or first name first.
 */
namespace GlobalLibrary
{
    public enum UserNameSortOrderModes
    {
        LastNameFirstName = 0,
        FirstNameLastName = 1
    }
}
