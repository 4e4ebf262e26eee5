/*
 * Checks rules that the data-engine types enforce on their own: which value lists a connection
 * setting accepts for its status, which parameter directions count as input or output, what the
 * canceled-operation exception carries, that each column condition converts only to its own kind,
 * and that two logging flags do not overlap.
 */
using System.Collections.Generic;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSIExt;
using Xunit;

namespace Renbevia.DotNetDSI.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ConnectionSettingValuesMustBeNonEmptySingleWhenProcessedAndNotNull()
        {
            // A required setting rejects an empty list with exactly this message, and also rejects
            // a list that holds a null entry.
            var required = new ConnectionSetting(ConnectionSettingStatus.Required);
            Assert.Equal("A connection setting needs at least one value.",
                Assert.Throws<DSIException>(() => required.Values = new List<object>()).Message);
            Assert.Throws<DSIException>(() => required.Values = new List<object> { "a", null });
            required.Values = new List<object> { "a", "b" };
            Assert.Equal(2, required.Values.Count);

            // A processed setting refuses any assignment, even a valid two-item list, and keeps an
            // empty value list.
            var processed = new ConnectionSetting(ConnectionSettingStatus.Processed);
            Assert.Throws<DSIException>(() => processed.Values = new List<object> { "a", "b" });
            Assert.Empty(processed.Values);
            Assert.True(processed.IsProcessed());
        }

        [Fact]
        public void ParameterDirectionsAreInputOutputOrBoth()
        {
            // InputOutput counts as both directions, while ReturnValue counts only as output.
            Assert.True(ParameterDirection.InputOutput.IsInput());
            Assert.True(ParameterDirection.InputOutput.IsOutput());
            Assert.False(ParameterDirection.ReturnValue.IsInput());
            Assert.True(ParameterDirection.ReturnValue.IsOutput());
            Assert.False(ParameterDirection.Input.IsOutput());
        }

        [Fact]
        public void OperationCanceledCarriesItsCodeStateAndMessage()
        {
            var canceled = new Renbevia.DotNetDSI.DataEngine.OperationCanceledException();
            Assert.Equal(ErrorCode.DIAG_OPER_CANCELED, canceled.ErrorCode);
            // HY008 is the ODBC SQLSTATE for an operation canceled.
            Assert.Equal("HY008", canceled.SqlState);
            Assert.Equal("Operation canceled.", canceled.Message);
        }

        [Fact]
        public void ColumnConditionsGiveOnlyTheirOwnKind()
        {
            // Held through the base type, a condition hands itself back from the accessor for its
            // own kind and throws InvalidOperationException from any other accessor.
            DSIExtColumnCondition condition = new DSIExtColumnPrefixCondition();
            Assert.Equal(DSIExtColumnConditionType.COLUMN_CONDITION_HAS_PREFIX, condition.ConditionType);
            Assert.Same(condition, condition.GetAsColumnPrefix());
            Assert.Throws<System.InvalidOperationException>(() => condition.GetAsColumnRange());
            Assert.Throws<System.InvalidOperationException>(() => new DSIExtColumnRangeCondition().GetAsColumnInSet());
        }

        [Fact]
        public void TheDotGraphLogFlagIsNoLoggingStep()
        {
            // A bitwise AND of zero means no bit of the dot-graph flag is part of the all-steps
            // mask, so turning on every step does not turn on the graph.
            Assert.Equal(0u, DSIExtPropertyValues.DSIEXT_LOG_DOT_GRAPH & DSIExtPropertyValues.DSIEXT_LOG_ALL_STEPS);
        }
    }
}
