/*
 * Internal states of the custom column options form: show, edit, new.
 */
namespace CydeDor.Forms.Administration
{
    internal enum CustomColumnOptionsFormState
    {
        Show,
        Edit,
        New,
    }
}
