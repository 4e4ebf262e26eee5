using System;
using System.Collections.Generic;
using System.Data.Common;

using Renbevia.DotNetDSI.Properties;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Key used for comparing for a connection setting object
    /// </summary>
    public class ConnectionPropertyKeyComparator : IEqualityComparer<ConnectionPropertyKey>
    {
        /// <summary>
        /// Get Default as <see cref="ConnectionPropertyKeyComparator" />.
        /// </summary>
        public static ConnectionPropertyKeyComparator Default
        {
            get { return s_DefaultInstance; }
        }

        /// <summary>
        /// Checks if the keys are equal. The reference equality will work for most cases.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public bool Equals(ConnectionPropertyKey x, ConnectionPropertyKey y)
        {
            // Uses the == operator of ConnectionPropertyKey, so two keys match by value only if
            // that type overloads it; otherwise only the same instance matches. GetHashCode must
            // stay consistent with this.
            return x == y;
        }

        /// <summary>
        /// Gets the hash code on the key.
        /// </summary>
        /// <param name="obj">The object.</param>
        public int GetHashCode(ConnectionPropertyKey obj)
        {
            // Throws on a null key, so a null ConnectionPropertyKey cannot be used as a dictionary
            // key with this comparator.
            return obj.GetHashCode();
        }

        /// <summary>
        /// One shared instance is enough because the comparator holds no state.
        /// </summary>
        private static readonly ConnectionPropertyKeyComparator s_DefaultInstance = new ConnectionPropertyKeyComparator();
    }

    /// <summary>
    /// Generic Connection Values that determines requirements of the driver connection property.
    /// </summary>
    public class ConnectionSetting
    {
        /// <summary>
        /// Creates a new instance of ConnectionSettings.
        /// </summary>
        public ConnectionSetting(ConnectionSettingStatus status)
        {
            Status = status;
            // Starts as an empty string rather than null so callers can display the label without
            // a null check.
            Label = "";
        }

        /// <summary>
        /// Descriptive label to display for the property.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// What kind of connection value requirement this is.
        /// </summary>
        public ConnectionSettingStatus Status { get; private set; }

        /// <summary>
        /// Starts empty rather than null, so readers can enumerate it before any assignment; the
        /// setter never accepts an empty list.
        /// </summary>
        private IList<object> m_Values = new List<object>();
        /// <summary>
        /// The potential values for this connection setting.
        /// </summary>
        public IList<object> Values
        {
            get { return m_Values; }
            set
            {
                // Rules for a new list: not null, at least one item, exactly one item when the
                // status is Processed, and no null items. Any breach throws and leaves the old
                // list in place.
                Utilities.NullCheck("value", value);
                if (0 == value.Count)
                {
                    throw ExceptionBuilder.CreateException(Resources.CONN_SETTINGS_EMPTY);
                }
                // A processed setting is supplied by the driver, so it can only carry the single
                // value the driver will use.
                if ((this.IsProcessed()) && (1 != value.Count))
                {
                    throw ExceptionBuilder.CreateException(Resources.CONN_SETTINGS_PROCMULTIPLE);
                }
                foreach (var valueItem in value)
                {
                    if (valueItem == null)
                    {
                        throw ExceptionBuilder.CreateException(Resources.CONN_SETTINGS_ONENULL);
                    }
                }
                // Keeps the caller's list itself, so later changes to that list bypass these
                // checks.
                m_Values = value;
            }
        }

        /// <summary>
        /// The value is optional in the connection string.
        /// </summary>
        public bool IsOptional()
        {
            return this.Status == ConnectionSettingStatus.Optional;
        }

        /// <summary>
        /// The value is processed by the driver and therefore does not need to appear in the connection string.
        /// </summary>
        public bool IsProcessed()
        {
            return ConnectionSettingStatus.Processed == this.Status;
        }

        /// <summary>
        /// The value is required in the connection string.
        /// </summary>
        public bool IsRequired()
        {
            return ConnectionSettingStatus.Required == this.Status;
        }
    }
}
