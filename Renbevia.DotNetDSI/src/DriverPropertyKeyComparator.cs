using System.Collections;
using System.Collections.Generic;


namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Comparator for the key of a DriverPropertyInfo object
    /// </summary>
    public class DriverPropertyKeyComparator : IEqualityComparer<DriverPropertyKey>
    {
        /// <summary>
        /// Get Default as <see cref="DriverPropertyKeyComparator" />.
        /// </summary>
        public static DriverPropertyKeyComparator Default
        {
            get { return s_DefaultInstance; }
        }

        /// <summary>
        /// Checks if the keys are equal. The reference equality will work for most cases.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public bool Equals(DriverPropertyKey x, DriverPropertyKey y)
        {
            // Relies on the == operator of DriverPropertyKey; without an overload, only the same
            // instance counts as equal. Keep GetHashCode consistent with it.
            return x == y;
        }

        /// <summary>
        /// Gets the hash code on the key.
        /// </summary>
        /// <param name="obj">The object.</param>
        public int GetHashCode(DriverPropertyKey obj)
        {
            // Throws on a null key, so null cannot serve as a key here.
            return obj.GetHashCode();
        }

        private static readonly DriverPropertyKeyComparator s_DefaultInstance = new DriverPropertyKeyComparator();
    }
}
