// Stand-in for the com.ximpleware library (see VTDGen.cs): a growable buffer of ints.
using System.Collections.Generic;

namespace com.ximpleware
{
    public class FastIntBuffer
    {
        private readonly List<int> m_Values = new List<int>();

        public void append(int value)
        {
            m_Values.Add(value);
        }

        public int intAt(int index)
        {
            return m_Values[index];
        }

        public int size()
        {
            return m_Values.Count;
        }
    }
}
