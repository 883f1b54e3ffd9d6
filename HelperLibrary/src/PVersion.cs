/*
 * Wraps a System.Version and builds it with a string constructor that never throws. The Build and
 * Revision properties turn the library's -1 for an absent part into 0, and CompareTo, Equals and
 * GetHashCode all use those normalized parts. The operators go through the static Compare, which
 * accepts null on either side.
 */
using System;

namespace HelperLibrary
{
    /// <summary>
    /// A comparable program version "major.minor[.build[.revision]]"; text that is not a version
    /// reads as 0.0, which callers take as a broken installation.
    /// </summary>
    [Serializable]
    public class PVersion : IComparable<PVersion>, IComparable
    {
        private readonly Version version;

        public PVersion(string version)
        {
            Version parsed;
            // Version.TryParse needs at least major.minor, so text such as "3" fails it and
            // int.TryParse then reads it as 3.0. Null, blank, negative or non-numeric text ends at
            // 0.0.
            if (string.IsNullOrWhiteSpace(version) || !Version.TryParse(version.Trim(), out parsed))
            {
                if (int.TryParse(version, out int major) && major >= 0)
                {
                    parsed = new Version(major, 0);
                }
                else
                {
                    parsed = new Version(0, 0);
                }
            }
            this.version = parsed;
        }

        public PVersion(int major, int minor)
        {
            version = new Version(major, minor);
        }

        public PVersion(int major, int minor, int build, int revision)
        {
            version = new Version(major, minor, build, revision);
        }

        public int Major { get { return version.Major; } }

        public int Minor { get { return version.Minor; } }

        public int Build { get { return Math.Max(version.Build, 0); } }

        public int Revision { get { return Math.Max(version.Revision, 0); } }

        /// <summary>Compares part by part; a missing build or revision counts as 0 (1.2 equals 1.2.0.0).</summary>
        public int CompareTo(PVersion other)
        {
            if (ReferenceEquals(other, null))
            {
                // Any version is greater than null.
                return 1;
            }
            int result = Major.CompareTo(other.Major);
            if (result == 0) result = Minor.CompareTo(other.Minor);
            if (result == 0) result = Build.CompareTo(other.Build);
            if (result == 0) result = Revision.CompareTo(other.Revision);
            return result;
        }

        int IComparable.CompareTo(object obj)
        {
            // An object that is not a PVersion becomes null, so it compares as smaller instead of
            // raising an error.
            return CompareTo(obj as PVersion);
        }

        public override bool Equals(object obj)
        {
            return obj is PVersion other && CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // Built from the normalized parts, so versions that are Equal get the same hash.
            // Overflow wraps in the default unchecked context.
            return ((Major * 397 ^ Minor) * 397 ^ Build) * 397 ^ Revision;
        }

        public override string ToString()
        {
            return version.ToString();
        }

        private static int Compare(PVersion a, PVersion b)
        {
            // ReferenceEquals is used here because == on PVersion would call Compare again and
            // never return. Null equals null and is less than any version.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null) ? 0 : -1;
            }
            return a.CompareTo(b);
        }

        public static bool operator <(PVersion a, PVersion b) { return Compare(a, b) < 0; }
        public static bool operator >(PVersion a, PVersion b) { return Compare(a, b) > 0; }
        public static bool operator <=(PVersion a, PVersion b) { return Compare(a, b) <= 0; }
        public static bool operator >=(PVersion a, PVersion b) { return Compare(a, b) >= 0; }
        public static bool operator ==(PVersion a, PVersion b) { return Compare(a, b) == 0; }
        public static bool operator !=(PVersion a, PVersion b) { return Compare(a, b) != 0; }
    }
}
