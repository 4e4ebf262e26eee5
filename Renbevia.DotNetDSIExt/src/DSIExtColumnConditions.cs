namespace Renbevia.DotNetDSIExt
{
    /// <summary>
    /// A condition that a column's value is one of a set.
    /// </summary>
    public class DSIExtColumnInSetCondition : DSIExtColumnCondition
    {
        public DSIExtColumnInSetCondition()
            : base(DSIExtColumnConditionType.COLUMN_CONDITION_IS_IN_SET)
        {
        }

        public override DSIExtColumnInSetCondition GetAsColumnInSet()
        {
            return this;
        }
    }

    /// <summary>
    /// A condition that a column's value starts with a prefix.
    /// </summary>
    public class DSIExtColumnPrefixCondition : DSIExtColumnCondition
    {
        public DSIExtColumnPrefixCondition()
            : base(DSIExtColumnConditionType.COLUMN_CONDITION_HAS_PREFIX)
        {
        }

        public override DSIExtColumnPrefixCondition GetAsColumnPrefix()
        {
            return this;
        }
    }

    /// <summary>
    /// A condition that a column's value lies in a range.
    /// </summary>
    public class DSIExtColumnRangeCondition : DSIExtColumnCondition
    {
        public DSIExtColumnRangeCondition()
            : base(DSIExtColumnConditionType.COLUMN_CONDITION_IS_IN_RANGE)
        {
        }

        public override DSIExtColumnRangeCondition GetAsColumnRange()
        {
            return this;
        }
    }

    /// <summary>
    /// A column of an index.
    /// </summary>
    public class DSIExtIndexColumn
    {
    }
}
