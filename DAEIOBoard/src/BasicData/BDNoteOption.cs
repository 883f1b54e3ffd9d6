/*
 * Holds one note option row, with its key as Sys and its option name as Name and as its display
 * text.
 */
namespace CydeDor.BasicData
{
    /// <summary>
    /// A note option of an organisation (a row of eb_GetOrganizationNotesOptions).
    /// </summary>
    public class BDNoteOption : IBasicData
    {
        public int NoteOptionSys { get; set; }
        public int OrganizationSys { get; set; }
        public string NoteOptionName { get; set; }
        /// <summary>
        /// True unless the loader sets it from the row.
        /// </summary>
        public bool CurrentValue { get; set; } = true;
        
        public int Sys
        {
            get { return this.NoteOptionSys; }
        }
        
        public string Name
        {
            get { return this.NoteOptionName; }
        }
        
        public override string ToString()
        {
            return this.NoteOptionName;
        }
    }
}
