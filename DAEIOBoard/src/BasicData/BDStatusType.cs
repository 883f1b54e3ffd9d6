namespace CydeDor.BasicData
{
    /// <summary>
    /// A status type: In, Out, Unavailable (a row of eb_GetAvailableStatusTypes).
    /// </summary>
    public class BDStatusType : IBasicData
    {
        public int StatusTypeSys { get; set; }
        public string Name { get; set; }
        public int? PresentStatusType { get; set; }

        public int Sys { get { return StatusTypeSys; } }
        public bool CurrentValue { get { return true; } }

        public override string ToString()
        {
            return Name;
        }
    }
}
