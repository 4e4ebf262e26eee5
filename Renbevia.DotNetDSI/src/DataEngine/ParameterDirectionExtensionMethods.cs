/*
 * Classifies a ParameterDirection as carrying a value in, out or both. InputOutput counts as both
 * input and output, and ReturnValue counts as output only. Any direction not listed in a switch
 * returns false from that method.
 */
namespace Renbevia.DotNetDSI.DataEngine
{
    public static class ParameterDirectionExtensionMethods
    {
        public static bool IsInput(this ParameterDirection direction)
        {
            switch (direction)
            {
                case ParameterDirection.InputOutput:
                case ParameterDirection.Input:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsOutput(this ParameterDirection direction)
        {
            switch (direction)
            {
                case ParameterDirection.InputOutput:
                case ParameterDirection.Output:
                case ParameterDirection.ReturnValue:
                    return true;
                default:
                    return false;
            }
        }
    }
}
