using Renbevia.DotNetDSI;

namespace Synolor.Universe
{
    /// <summary>
    /// Represents a Driver for connecting to a Universe.
    /// </summary>
    [Driver]
    public class UniverseDriver : DSIDriver
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// Instantiates a UniverseDriver object.
        /// </summary>
        public UniverseDriver()
        {
            // The driver name is set in the constructor so it is there before any environment is
            // created.
            SetDriverPropertyValues();
        }

        public override string VendorName
        {
            get
            {
                return "Synolor";
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Creates a IEnvironment object when the application first loads
        /// the driver.
        /// </summary>
        /// <returns>
        /// An IEnvironment object that represents a UniverseEnvironment.
        /// </returns>
        public override IEnvironment CreateEnvironment()
        {
            // The environment keeps this driver as the one it belongs to.
            return new UniverseEnvironment(this);
        }

        #endregion

        #region "Other Private Methods"

        /// <summary>
        /// Sets environment properties which are properties that do not depend
        /// on individual data connections.
        /// </summary>
        private void SetDriverPropertyValues()
        {
            // This value does not depend on any connection.
            SetProperty(DriverPropertyKey.DriverName, "Synolor Universe DSII");
        }

        #endregion

    }
}
