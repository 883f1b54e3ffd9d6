namespace GlobalTAPICommon
{
    /// <summary>
    /// What the line allows on a call in its present state. Two instances are equal when they
    /// allow the same things, so a poll can tell whether anything changed.
    /// </summary>
    public class CallFeatures
    {
        public bool CanDial { get; set; }
        public bool CanDrop { get; set; }
        public bool CanHold { get; set; }
        public bool CanUnhold { get; set; }
        public bool CanBlindTransfer { get; set; }

        public override bool Equals(object obj)
        {
            CallFeatures other = obj as CallFeatures;
            return other != null && other.CanDial == CanDial && other.CanDrop == CanDrop && other.CanHold == CanHold
                && other.CanUnhold == CanUnhold && other.CanBlindTransfer == CanBlindTransfer;
        }

        public override int GetHashCode()
        {
            return (CanDial ? 1 : 0) | (CanDrop ? 2 : 0) | (CanHold ? 4 : 0) | (CanUnhold ? 8 : 0) | (CanBlindTransfer ? 16 : 0);
        }

        public static bool operator ==(CallFeatures a, CallFeatures b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(CallFeatures a, CallFeatures b)
        {
            return !(a == b);
        }
    }
}
