/*
 * Holds one input parameter's value together with its metadata. The first constructor carries
 * actual data and clears both flags. The second carries no data and lets the caller mark the value
 * as a default or as pushed. Only the constructors set the properties.
 */
using System.ComponentModel;

namespace Renbevia.DotNetDSI.DataEngine
{
    public class ParameterInputValue
    {
        public ParameterInputValue(object data, ParameterMetadata metadata)
        {
            Data = data;
            Metadata = metadata;
            IsDefaultValue = false;
            IsPushed = false;
        }

        public ParameterInputValue(ParameterMetadata metadata, bool isDefault, bool isPushed)
        {
            Data = null;
            Metadata = metadata;
            IsDefaultValue = isDefault;
            IsPushed = isPushed;
        }

        [DefaultValue((string)null)]
        public object Data { get; private set; }

        [DefaultValue(false)]
        public bool IsDefaultValue { get; private set; }

        [DefaultValue(false)]
        public bool IsPushed { get; private set; }

        public ParameterMetadata Metadata { get; private set; }
    }
}
