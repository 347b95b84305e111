/*
 * Prints a select statement whose where clause is extended by three column conditions that the
 * shared builder renders as SQL text.
 */
using System;
using System.Collections.Generic;
using QuameVo.Utility;

var conditions = new List<ConditionExpressionMode>
{
    new ConditionExpressionMode { ColumnName = "Name", QueryCondition = QueryConditionEnum.Like, ColumnValue = "O'Neil", QueryConnector = QueryConnectorEnum.and },
    new ConditionExpressionMode { ColumnName = "Age", QueryCondition = QueryConditionEnum.GreaterThanEquals, ColumnValue = "18", QueryConnector = QueryConnectorEnum.or },
    new ConditionExpressionMode { ColumnName = "Email", QueryCondition = QueryConditionEnum.IsNotNull }
};

// The 1=1 gives the builder's leading and a term to follow, and the last condition's connector is
// not written.
Console.WriteLine("select * from Users where 1=1" + GeneralQuery.BuilderConditionExpressionString(conditions));
