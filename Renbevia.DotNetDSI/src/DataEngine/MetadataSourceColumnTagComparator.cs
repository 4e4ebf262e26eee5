using System.Collections.Generic;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Metadata source column tag comparator.
    /// </summary>
    public class MetadataSourceColumnTagComparator : IEqualityComparer<MetadataSourceColumnTag>
    {
        /// <summary>
        /// One shared, stateless instance; the restriction dictionaries in the filter factory are
        /// built with it.
        /// </summary>
        private static readonly MetadataSourceColumnTagComparator s_DefaultInstance =
            new MetadataSourceColumnTagComparator();

        /// <summary>
        /// Gets the default singleton comparator instance.
        /// </summary>
        /// <value>
        /// The default singleton comparator instance.
        /// </value>
        public static MetadataSourceColumnTagComparator Default
        {
            get { return s_DefaultInstance; }
        }

        /// <summary>
        /// Query if 'x' and 'y' are equal.
        /// </summary>
        /// <param name="x">The first object being compared.</param>
        /// <param name="y">The second object being compared.</param>
        /// <returns>
        /// true if the objects are considered equal, false if they are not.
        /// </returns>
        public bool Equals(MetadataSourceColumnTag x, MetadataSourceColumnTag y)
        {
            // Tags are equal only when they compare equal with ==.
            return x == y;
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj">The System.Object for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the spcified object.
        /// </returns>
        public int GetHashCode(MetadataSourceColumnTag obj)
        {
            // Uses the tag's own hash code, consistent with the equality above.
            return obj.GetHashCode();
        }
    }
}
