namespace CydeDor.BasicData
{
    /// <summary>
    /// A door of an organisation (a row of eb_GetDoors): its name and ID, and the location and
    /// status a contact passing it is given (-1 for none).
    /// </summary>
    public class BDDoor
    {
        public int DoorSys { get; set; }
        public int OrganizationSys { get; set; }
        public string DoorName { get; set; }
        public string DoorId { get; set; }
        public int LocationSys { get; set; } = -1;
        public int StatusSys { get; set; } = -1;

        /// <summary>
        /// The door's name as the grid shows it.
        /// </summary>
        public string Name
        {
            get { return this.DoorName; }
        }

        /// <summary>
        /// The location the screen found for LocationSys; null for none.
        /// </summary>
        public BDLocation Location { get; set; }

        /// <summary>
        /// The status the screen found for StatusSys; null for none.
        /// </summary>
        public BDStatus Status { get; set; }
    }
}
