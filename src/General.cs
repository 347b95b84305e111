/*
 * Turns a list of condition models into the text of a SQL WHERE fragment. Each model gives a
 * column name, an operator and, except for the null tests, a value, followed by its connector
 * word. The public builder adds " and " in front whenever the list is non-empty, so the result is
 * meant to follow an existing condition. String values have their single quotes doubled, while
 * column names are inserted as given. The file also defines a column-note attribute and the two
 * enums that pick the operator and the connector.
 */
using System;
using System.Collections.Generic;

namespace QuameVo.Utility
{
    public class GeneralQuery
    {
        /// <summary>
        /// An empty list returns an empty string, and a null list throws on Count. For example,
        /// Equals on Name with value a and connector and, followed by IsNull on Age, gives " and
        /// Name = 'a' and  Age is null  ".
        /// </summary>
        public static string BuilderConditionExpressionString(List<ConditionExpressionMode> lstConditionExpressions)
        {
            string conditionstr = lstConditionExpressions.Count > 0 ? " and " : string.Empty;
            for (int i = 0; i < lstConditionExpressions.Count; i++)
            {
                // Only the last item is flagged, so it alone has its connector dropped and the
                // fragment never ends on a trailing and/or.
                conditionstr += BuilderConditionStringByModel(lstConditionExpressions[i], i == lstConditionExpressions.Count - 1);
            }
            return conditionstr;
        }

        private static string BuilderConditionStringByModel(ConditionExpressionMode conditionModel, bool IsLastObject)
        {
            string result = string.Empty;
            string connectorText;
            // The enum's ToString gives the member name, "and" or "or", which is already the SQL
            // keyword.
            if (IsLastObject || conditionModel.QueryConnector == QueryConnectorEnum.none)
                connectorText = string.Empty;
            else
                connectorText = conditionModel.QueryConnector.ToString();

            // A QueryCondition value outside these cases leaves result empty, so that model adds
            // no text.
            switch (conditionModel.QueryCondition)
            {
                case QueryConditionEnum.IsNull:
                    result = string.Format(" {0} is null {1} ", conditionModel.ColumnName, connectorText);
                    break;
                case QueryConditionEnum.IsNotNull:
                    result = string.Format(" {0} is not null {1} ", conditionModel.ColumnName, connectorText);
                    break;
                case QueryConditionEnum.Equals:
                    result = string.Format(" {0} = '{1}' {2} ", conditionModel.ColumnName, EscapeSqlValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.NotEquals:
                    result = string.Format(" {0} <> '{1}' {2} ", conditionModel.ColumnName, EscapeSqlValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.Like:
                    // Wrapping the value in % on both sides makes this a substring match, so the
                    // value 'bc' matches "abcd".
                    result = string.Format(" {0} like '%{1}%' {2} ", conditionModel.ColumnName, EscapeSqlValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.NotLike:
                    result = string.Format(" {0} not like '%{1}%' {2} ", conditionModel.ColumnName, EscapeSqlValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.GreaterThan:
                    // The four comparisons go through FormatComparisonValue, so numbers are
                    // written bare and everything else is written as a quoted literal.
                    result = string.Format(" {0} > {1} {2} ", conditionModel.ColumnName, FormatComparisonValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.LessThan:
                    result = string.Format(" {0} < {1} {2} ", conditionModel.ColumnName, FormatComparisonValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.GreaterThanEquals:
                    result = string.Format(" {0} >= {1} {2} ", conditionModel.ColumnName, FormatComparisonValue(conditionModel.ColumnValue), connectorText);
                    break;
                case QueryConditionEnum.LessThanEquals:
                    result = string.Format(" {0} <= {1} {2} ", conditionModel.ColumnName, FormatComparisonValue(conditionModel.ColumnValue), connectorText);
                    break;
            }
            return result;

        }

        private static string FormatComparisonValue(object value)
        {
            // Only boxed numeric types count here, so the string "5" is still quoted as '5' while
            // the int 5 is written as 5.
            if (value is sbyte || value is byte || value is short || value is ushort
                || value is int || value is uint || value is long || value is ulong
                || value is float || value is double || value is decimal)
                return Convert.ToString(value);
            // Convert.ToString turns a null object into an empty string, so a null value becomes
            // ''.
            return "'" + EscapeSqlValue(value) + "'";
        }

        private static string EscapeSqlValue(object value)
        {
            string text = Convert.ToString(value);
            // Doubling each single quote keeps a value such as O'Brien inside its literal as
            // O''Brien.
            return text == null ? null : text.Replace("'", "''");
        }
    }

    /// <summary>
    /// 用于描述 列 的备注名称
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
             AllowMultiple = false, Inherited = false)]
    public class TableColumn_DIY_Attribute : System.Attribute
    {
        /// <summary>
        /// Backing field for the note text, and the attribute allows one instance per property or
        /// field.
        /// </summary>
        private string m_ColumnNoteText;
        public string ColumnNoteText
        {
            get
            {
                return m_ColumnNoteText;
            }

            set
            {
                m_ColumnNoteText = value;
            }
        }
    }

    /// <summary>
    /// The operator switch in BuilderConditionStringByModel handles each of these ten members.
    /// </summary>
    public enum QueryConditionEnum
    {
        /// <summary>
        /// =,等于
        /// </summary>
        Equals = 0,
        /// <summary>
        /// &lt;&gt;，不等于
        /// </summary>
        NotEquals = 1,
        /// <summary>
        /// like，like
        /// </summary>
        Like = 2,
        /// <summary>
        /// not like，not like
        /// </summary>
        NotLike = 3,
        /// <summary>
        /// &gt; GreaterThan
        /// </summary>
        GreaterThan = 4,
        /// <summary>
        /// &lt; LessThan
        /// </summary>
        LessThan = 5,
        /// <summary>
        /// &gt;= GreaterThanEquals
        /// </summary>
        GreaterThanEquals = 6,
        /// <summary>
        /// &lt;= LessThanEquals
        /// </summary>
        LessThanEquals = 7,
        /// <summary>
        /// is null IsNull
        /// </summary>
        IsNull = 8,
        /// <summary>
        /// is not null IsNotNull
        /// </summary>
        IsNotNull = 9
    }
    public enum QueryConnectorEnum
    {
        /// <summary>
        /// none, like the last item in the list, produces no connector text.
        /// </summary>
        none = 0,
        /// <summary>
        /// and
        /// </summary>
        and = 1,
        /// <summary>
        /// or
        /// </summary>
        or = 2
    }
}
