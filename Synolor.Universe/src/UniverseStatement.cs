using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;

namespace Synolor.Universe
{
    /// <summary>
    /// Represents a statement for a Universe driver.
    /// This statement instantiates UniverseDataEngine objects.
    /// </summary>
    internal class UniverseStatement : DSIStatement
    {
        /// <summary>
        /// Holds settings from the UniverseConnection.
        /// </summary>
        private Settings m_DriverSettings;

        public UniverseStatement(UniverseConnection connection,
                Settings driverSettings)
            : base(connection)
        {
            // Null settings are refused here rather than later, when a data engine is built.
            Utilities.NullCheck("driverSettings", driverSettings);
            m_DriverSettings = driverSettings;
        }

        public override IDataEngine CreateDataEngine()
        {
            // Every data engine from this statement uses the same Settings instance.
            return new UniverseDataEngine(this, m_DriverSettings);
        }
    }
}
