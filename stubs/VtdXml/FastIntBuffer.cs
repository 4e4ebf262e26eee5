// Stand-in for the com.ximpleware library (see VTDGen.cs): a growable buffer of ints.
using System.Collections.Generic;

namespace com.ximpleware
{
    public class FastIntBuffer
    {
        private readonly List<int> m_Values = new List<int>();

        /// <summary>
        /// The number of ints held, as size() gives.
        /// </summary>
        public int size_Renamed_Field;

        public void append(int value)
        {
            m_Values.Add(value);
            size_Renamed_Field = m_Values.Count;
        }

        public int intAt(int index)
        {
            return m_Values[index];
        }

        public int size()
        {
            return size_Renamed_Field;
        }
    }
}
