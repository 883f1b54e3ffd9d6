namespace CydeDor.BasicData
{
    /// <summary>
    /// A profile of guest questions of an organisation (a row of eb_GetQuestionProfiles).
    /// </summary>
    public class BDQuestionProfile
    {
        public int QuestionProfileSys { get; set; }
        public int OrganizationSys { get; set; }
        public string QuestionProfileName { get; set; }
        
        public override string ToString()
        {
            return this.QuestionProfileName;
        }
    }
}
