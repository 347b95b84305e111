/*
 * Holds one query condition as plain settable properties: a column's name and type, a comparison,
 * a value as text, and the connector that joins it to other conditions; no setter checks or
 * converts its input.
 */
namespace QuameVo.Utility {
    /// <summary>
    /// 条件拼接模型
    /// </summary>
    public class ConditionExpressionMode {
        private string _ColumnType;
        /// <summary>
        /// 字段类型
        /// </summary>
        public string ColumnType {
            get { return _ColumnType; }
            // Any string, null included, is stored as given; nothing checks it against
            // ColumnValue.
            set { _ColumnType = value; }
        }

        private string _ColumnName;
        /// <summary>
        /// 字段名
        /// </summary>
        public string ColumnName {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        private QueryConditionEnum _QueryCondition;
        /// <summary>
        /// 查询条件
        /// </summary>
        public QueryConditionEnum QueryCondition {
            get { return _QueryCondition; }
            // Until set, this holds the enum's zero value.
            set { _QueryCondition = value; }
        }

        private string _ColumnValue;
        /// <summary>
        /// 字段值
        /// </summary>
        public string ColumnValue {
            get { return _ColumnValue; }
            // The value stays text whatever ColumnType holds.
            set { _ColumnValue = value; }
        }

        private QueryConnectorEnum _QueryConnector;
        /// <summary>
        /// 拼接条件
        /// </summary>
        public QueryConnectorEnum QueryConnector {
            get { return _QueryConnector; }
            // Until set, this also holds the enum's zero value.
            set { _QueryConnector = value; }
        }
    }

}
