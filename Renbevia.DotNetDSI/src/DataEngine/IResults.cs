/*
 * Abstract collection of results: Count gives the size, Next yields each result, and Dispose is a
 * no-op unless overridden.
 */
using Renbevia.DotNetDSI.Properties;
using System;

namespace Renbevia.DotNetDSI.DataEngine
{
    public abstract class IResults : IDisposable
    {
        public abstract int Count { get; }
        public abstract IResult Next(IOutputParameterConsumer outputParamConsumer);

        public virtual void Dispose()
        {
        }
    }
}
