/*
 * Pins down the exact text the condition builder produces and checks that the column note
 * attribute can be read back by reflection. Each expected string spells out the spacing: a leading
 * and, two spaces before each column, single quotes doubled inside values, like patterns wrapped
 * in percent signs, and a connector word after every condition except the last.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace QuameVo.Utility.Tests
{
    public class GeneralQueryTests
    {
        /// <summary>
        /// Fills all four condition properties so that each test case fits on one line.
        /// </summary>
        private static ConditionExpressionMode Condition(string name, QueryConditionEnum condition, string value, QueryConnectorEnum connector)
        {
            return new ConditionExpressionMode { ColumnName = name, QueryCondition = condition, ColumnValue = value, QueryConnector = connector };
        }

        [Fact]
        public void BuildsTheTextThatFollowsWhere()
        {
            var conditions = new List<ConditionExpressionMode>
            {
                Condition("Name", QueryConditionEnum.Like, "Li", QueryConnectorEnum.and),
                Condition("Age", QueryConditionEnum.GreaterThanEquals, "18", QueryConnectorEnum.none)
            };

            string sql = "select * from Users where 1=1" + GeneralQuery.BuilderConditionExpressionString(conditions);

            // Two conditions give two terms joined by the first one's and. The second condition's
            // none connector does not show because it comes last, which leaves two trailing
            // spaces.
            Assert.Equal("select * from Users where 1=1 and  Name like '%Li%' and  Age >= '18'  ", sql);
            // An empty list adds nothing, so the base statement comes back unchanged.
            Assert.Equal("select * from Users where 1=1", "select * from Users where 1=1" + GeneralQuery.BuilderConditionExpressionString(new List<ConditionExpressionMode>()));
        }

        [Theory]
        [InlineData(QueryConditionEnum.Equals, " and  C = 'x''y'  ")]
        [InlineData(QueryConditionEnum.NotEquals, " and  C <> 'x''y'  ")]
        [InlineData(QueryConditionEnum.Like, " and  C like '%x''y%'  ")]
        [InlineData(QueryConditionEnum.NotLike, " and  C not like '%x''y%'  ")]
        [InlineData(QueryConditionEnum.GreaterThan, " and  C > 'x''y'  ")]
        [InlineData(QueryConditionEnum.LessThan, " and  C < 'x''y'  ")]
        [InlineData(QueryConditionEnum.GreaterThanEquals, " and  C >= 'x''y'  ")]
        [InlineData(QueryConditionEnum.LessThanEquals, " and  C <= 'x''y'  ")]
        [InlineData(QueryConditionEnum.IsNull, " and  C is null  ")]
        [InlineData(QueryConditionEnum.IsNotNull, " and  C is not null  ")]
        public void EachOperatorHasItsFormAndDoublesQuotes(QueryConditionEnum condition, string expected)
        {
            // The value x'y contains a quote, so every operator's quoting can be checked. The null
            // tests show that the value is ignored.
            var conditions = new List<ConditionExpressionMode> { Condition("C", condition, "x'y", QueryConnectorEnum.and) };

            Assert.Equal(expected, GeneralQuery.BuilderConditionExpressionString(conditions));
        }

        [Fact]
        public void ConnectorFollowsEachButTheLastAndNoneGivesNoWord()
        {
            var conditions = new List<ConditionExpressionMode>
            {
                Condition("A", QueryConditionEnum.Equals, "1", QueryConnectorEnum.or),
                Condition("B", QueryConditionEnum.Equals, "2", QueryConnectorEnum.none),
                Condition("C", QueryConditionEnum.Equals, "3", QueryConnectorEnum.or)
            };

            // B's none connector leaves three spaces between its value and C, and C's or is
            // dropped because C is last.
            Assert.Equal(" and  A = '1' or  B = '2'   C = '3'  ", GeneralQuery.BuilderConditionExpressionString(conditions));
        }

        /// <summary>
        /// Carries the attribute on both a property and a field, so that both reflection lookups
        /// are covered.
        /// </summary>
        private class Row
        {
            [TableColumn_DIY_Attribute(ColumnNoteText = "user name")]
            public string Name { get; set; }

            [TableColumn_DIY_Attribute(ColumnNoteText = "user age")]
            public int Age;
        }

        [Fact]
        public void ColumnNoteIsReadBackFromPropertyAndField()
        {
            Assert.Equal("user name", typeof(Row).GetProperty("Name").GetCustomAttribute<TableColumn_DIY_Attribute>().ColumnNoteText);
            Assert.Equal("user age", typeof(Row).GetField("Age").GetCustomAttribute<TableColumn_DIY_Attribute>().ColumnNoteText);
        }
    }
}
