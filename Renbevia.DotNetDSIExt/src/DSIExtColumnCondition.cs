namespace Renbevia.DotNetDSIExt
{
    using System;

    /// <summary>
    /// <para>The base DSIExtColumnCondition for all the DSI Ext Column Conditions 
    /// (DSIExtColumnInSetCondition, DSIExtColumnPrefixCondition, DSIExtColumnRangeCondition).</para>
    /// <para>Subclasses should derive from this class to implement custom column conditions.</para>
    /// </summary>
    public abstract class DSIExtColumnCondition
    {
        /// <summary>
        /// Private and set only in the constructor, so a condition's kind cannot change after
        /// creation.
        /// </summary>
        private DSIExtColumnConditionType m_type;

        /// <summary>
        /// A subclass must pass the kind that matches the accessor it overrides. Otherwise callers
        /// that branch on ConditionType reach the throwing default.
        /// </summary>
        protected DSIExtColumnCondition(DSIExtColumnConditionType type)
        {
            m_type = type;
        }

        /// <summary>
        /// Returns the DSIExtColumnCondition as an DSIExtColumnInSetCondition.
        /// </summary>
        /// <returns>DSIExtColumnCondition as an DSIExtColumnInSetCondition</returns>
        public virtual DSIExtColumnInSetCondition GetAsColumnInSet()
        {
            // Throws unless a subclass overrides it. Read ConditionType first and call only the
            // accessor that matches the reported kind.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Returns the DSIExtColumnCondition as an DSIExtColumnPrefixCondition.
        /// </summary>
        /// <returns>DSIExtColumnCondition as an DSIExtColumnPrefixCondition</returns>
        public virtual DSIExtColumnPrefixCondition GetAsColumnPrefix()
        {
            // Throws unless overridden, like GetAsColumnInSet.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Returns the DSIExtColumnCondition as an DSIExtColumnRangeCondition.
        /// </summary>
        /// <returns>DSIExtColumnCondition as an DSIExtColumnRangeCondition</returns>
        public virtual DSIExtColumnRangeCondition GetAsColumnRange()
        {
            // Throws unless overridden, like GetAsColumnInSet.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        ///  Returns the type of this column condition.
        /// </summary>
        /// <returns>Type of this column condition.</returns>
        public DSIExtColumnConditionType ConditionType
        {
            get
            {
                return m_type;
            }
        }
    }
}
