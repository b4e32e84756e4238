using System;

namespace RmsServiceProcess
{
    /// <summary>
    /// The four parts of a file version, as FileVersionInfo gives them.
    /// </summary>
    public class VersionInfo
    {
        int m_major;
        int m_minor;
        int m_build;
        int m_private;

        public void SetInfo(int major, int minor, int build, int privatePart)
        {
            m_major = major;
            m_minor = minor;
            m_build = build;
            m_private = privatePart;
        }

        /// <summary>
        /// Positive when a is newer than b, 0 when both are the same, negative when a is older.
        /// </summary>
        public static int verInfoCompare(VersionInfo a, VersionInfo b)
        {
            if (a.m_major != b.m_major) return a.m_major.CompareTo(b.m_major);
            if (a.m_minor != b.m_minor) return a.m_minor.CompareTo(b.m_minor);
            if (a.m_build != b.m_build) return a.m_build.CompareTo(b.m_build);
            return a.m_private.CompareTo(b.m_private);
        }

        /// <summary>
        /// The version as one number, major, minor and build a digit each and the private part the last
        /// two: 8.5.1.17 gives 85117.
        /// </summary>
        public static int ToInteger(VersionInfo v)
        {
            return ((v.m_major * 10 + v.m_minor) * 10 + v.m_build) * 100 + v.m_private;
        }

        public override string ToString()
        {
            return m_major + "." + m_minor + "." + m_build + "." + m_private;
        }
    }
}
