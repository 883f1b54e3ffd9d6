namespace GlobalLibrary
{
    /// <summary>
    /// Starts at 1, so Visitor is 2, Patient 3; these are not the bit values in
    /// UserTypeBitLegendModes.
    /// </summary>
    public enum UserTypes
    {
        Staff = 1,      // Regular staff user.
        Visitor,        // Office visitor
        Patient,         // Patient.
        // Further user types; User and Guest are the program's names for Staff and Visitor.
        User = Staff,
        Guest = Visitor,
        Employee = 4,
        Admin = 5,
        Administrator = 6,
        System = 7,
        Contact = 8,
        Outpatient = 9,
        Professional = 10,
        NonProfessional = 11,
        Caregiver = 12,
        DeskStaff = 13,
        Technician = 14,
        Kiosk = 15,
        Clients = 16        
    }
}
