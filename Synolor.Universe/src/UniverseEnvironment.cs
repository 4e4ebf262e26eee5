using Renbevia.DotNetDSI;

namespace Synolor.Universe
{
    /// <summary>
    /// Represents an environment for Universe.
    /// This environment instantiates UniverseConnection objects.
    /// </summary>
    public class UniverseEnvironment : DSIEnvironment
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// Instantiates a UniverseEnvironment object.
        /// </summary>
        /// <param name="driver">
        /// The UniverseDriver from which this environment was created.
        /// </param>
        public UniverseEnvironment(UniverseDriver driver)
            : base(driver)
        {
            // The base constructor has already run with the driver, so Driver.Log can be used
            // here.
            LogUtilities.LogFunctionEntrance(Driver.Log, driver);
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Creates a UniverseConnection object when the application requests
        /// a new connection.
        /// </summary>
        /// <returns>
        /// An IConnection object that represents a UniverseConnection.
        /// </returns>
        public override IConnection CreateConnection()
        {
            // Each call makes a new connection tied to this environment.
            return new UniverseConnection(this);
        }
        #endregion
    }
}
