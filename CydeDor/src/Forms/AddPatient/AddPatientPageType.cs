/*
 * Names the pages of the add-patient flow, with None as zero.
 */
namespace CydeDor.Forms.AddPatient
{
    public enum AddPatientPageType
    {
        None = 0,
        Search = 1,
        SearchResult = 2,
        Edit = 3,
        ChangeStatus = 4
    }
}
