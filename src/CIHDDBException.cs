using System;

namespace DataDeal
{
    /// <summary>
    /// 病案NHibernate数据库自定义异常
    /// </summary>
    public class CIHDDBException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CIHDDBException() : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Message">异常消息</param>
        public CIHDDBException(String Message) : base(Message) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Message">异常消息</param>
        /// <param name="e">异常</param>
        public CIHDDBException(String Message, Exception e) : base(Message, e) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="e">异常</param>
        public CIHDDBException(Exception e) : base("数据访问错误", e) { }
    }

    /// <summary>
    /// 病案数据库传入参数错误异常
    /// </summary>
    public class CIHDDBInvalidParamExp : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CIHDDBInvalidParamExp() : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Param">参数名</param>
        public CIHDDBInvalidParamExp(String Param) : base(Param + "不能为空") { }
    }

    /// <summary>
    /// 病案数据库将对象转换为枚举时对象值不在限定值范围异常
    /// </summary>
    public class CIHDDBEnumInvalidExp : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CIHDDBEnumInvalidExp() : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="b">异常对象</param>
        /// <param name="Enumtype">异常对象类型</param>
        public CIHDDBEnumInvalidExp(object b, Type Enumtype) : base(string.Format("不能将{0}转换成{1}", b, Enumtype)) { }
    }

    /// <summary>
    /// 执行SQL失败异常
    /// </summary>
    public class CIHDSQLException : Exception
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CIHDSQLException() : base() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <param name="strParams">参数</param>
        /// <param name="e">异常信息</param>
        public CIHDSQLException(string strSQL, string strParams, Exception e)
            : base(string.Format("SQL语句：" + strSQL + "  参数为：" + strParams + "异常为{0}", e))
        {
        }
    }
}
