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
        Patient         // Patient.        
    }
}
