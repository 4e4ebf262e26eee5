using Renbevia.DotNetDSI.DataEngine;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// The environment a host creates from a driver; it creates the connections.
    /// </summary>
    public interface IEnvironment
    {
        object GetProperty(EnvironmentPropertyKey key);

        IConnection CreateConnection();
    }

    /// <summary>
    /// A connection to a data store; it creates the statements.
    /// </summary>
    public interface IConnection
    {
        IEnvironment Environment { get; }

        ILogger Log { get; }

        object GetProperty(ConnectionPropertyKey key);

        IStatement CreateStatement();
    }

    /// <summary>
    /// A statement of a connection; it creates the data engine that runs its work.
    /// </summary>
    public interface IStatement
    {
        IConnection Connection { get; }

        IDataEngine CreateDataEngine();
    }
}
