/*
 * Answers exam-pattern lookups by building HQL query text over ExamRptPattern rows whose DescItem
 * is '检查项目' and handing it to the DAO given to the constructor, which fills the caller's list.
 * SetValidate must run before the methods that check their arguments, because those call the
 * validator without a null test. GetExamClassAndSubClassAry reaches the validator through
 * GetExamClassAndSubClass, while GetExamClassAndSubClassList never uses it. Caller strings pass
 * through EscapeQuote before they are placed inside quoted literals, and failures inside a query
 * are logged and rethrown as CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDConfigAdmin;
using LANNEVELExamItemList = EMRS.DataModel.IHDExamItemList;
using LANNEVELDictList = EMRS.DataModel.IHDDictList;

namespace DataDeal.LANNEVELConfigAdmin
{
    /// <summary>
    /// 类名：ExamRptPatternRules
    /// 功能说明：检查模式业务规则处理类
    /// </summary>
    public class ExamRptPatternRules : CIHDDBBase, IValidatenable<ExamRptPatternValidate>
    {
        #region

        /// <summary>
        /// Data access object supplied once by the constructor and used by every query method to
        /// load results.
        /// </summary>
        private ExamRptPatternDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate runs.
        /// </summary>
        private ExamRptPatternValidate clsValidate;

        #region 构造方法
        public ExamRptPatternRules(ExamRptPatternDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }
        #endregion

        #region 定义初始化对象
        /// <summary>
        /// Must be called before GetExamItemList, GetExamItemListByExamClass,
        /// GetExamClassAndSubClass or GetExamClassAndSubClassAry.
        /// </summary>
        public void SetValidate(ExamRptPatternValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion
        #endregion
        #region 业务功能

        /// <summary>
        /// 得到指定的检查项目列表
        /// </summary>
        /// <param name="strExamClass">检查类别</param>
        /// <param name="strExamSubClass">检查子类别</param>
        /// <param name="clsListExamItem">检查项目列表[出参]</param>
        /// <returns>检查项目列表个数</returns>
        public int GetExamItemList(string strExamClass, string strExamSubClass,
            ref LANNEVELExamItemList clsListExamItem)
        {
            //验证参数
            if (clsValidate.NullValueOfValidate(strExamClass))
                throw new CIHDDBInvalidParamExp("strExamClass");
            if (clsValidate.NullValueOfValidate(strExamSubClass))
                throw new CIHDDBInvalidParamExp("strExamSubClass");
            if (clsValidate.NullValueOfValidate(clsListExamItem))
                throw new CIHDDBInvalidParamExp("clsListExamItem");

            int nRet = 0;

            // The argument checks above run outside this try, so CIHDDBInvalidParamExp reaches the
            // caller as thrown, while query errors below are logged and rethrown as
            // CIHDDBException.
            try
            {
                // Matches rows on both class and subclass; the "or is null" branch keeps rows with
                // no InputCode, which a bare not like would drop under SQL null rules.
                string strHQL = "from {0} where {1} ='{2}' and {3} ='{4}' and {5}='检查项目' and ({6} not like '{7}' or {6} is null)";
                strHQL = LANNEVELFormatSQL.FormatSQL(strHQL, "ExamRptPattern T1", "T1.Id.ExamClass",
                    EscapeQuote(strExamClass), "T1.Id.ExamSubClass", EscapeQuote(strExamSubClass), "T1.Id.DescItem", "T1.InputCode", EXCLUDE_INPUTCODE);

                // The DAO's return value becomes the method's count result.
                nRet = clsDAO.Load(strHQL, ref clsListExamItem);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }

        /// <summary>
        /// 得到指定的检查项目列表
        /// </summary>
        /// <param name="strExamClass">检查类别</param>
        /// <param name="clsListExamItem">检查项目列表[出参]</param>
        /// <returns>检查项目列表个数</returns>
        public int GetExamItemListByExamClass(string strExamClass, ref LANNEVELDictList clsListExamItem)
        {
            //验证参数
            if (clsValidate.NullValueOfValidate(strExamClass))
                throw new CIHDDBInvalidParamExp("strExamClass");
            if (clsValidate.NullValueOfValidate(clsListExamItem))
                throw new CIHDDBInvalidParamExp("clsListExamItem");

            int nRet = 0;

            try
            {
                // Joins each pattern row to ExamSubclassDict by subclass name, so only subclasses
                // present in that dictionary qualify; distinct T1 stops a pattern row repeating
                // when several dictionary rows share the name. Unlike GetExamItemList, rows with a
                // null InputCode fail the not like test and are left out.
                string strHQL = "select distinct T1 from {0},{1} where {2} ='{3}' and {4}='检查项目' and {5} not like '{6}' and {7}={8}";
                strHQL = LANNEVELFormatSQL.FormatSQL(strHQL, "ExamRptPattern T1", "ExamSubclassDict T2", "T1.Id.ExamClass",EscapeQuote(strExamClass), "T1.Id.DescItem", "T1.InputCode",
                    EXCLUDE_INPUTCODE, "T1.Id.ExamSubClass", "T2.Id.ExamSubclassName");

                // Results go into the dictionary-list type, not the exam item list used by
                // GetExamItemList.
                nRet = clsDAO.Load(strHQL, ref clsListExamItem);

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }

        /// <summary>
        /// 根据检查描述代码获取检查类别和检查子类
        /// </summary>
        /// <param name="strExamCode">检查描述代码</param>
        /// <param name="strExamClass">检查类别[出参]</param>
        /// <param name="strExamSubClass">检查子类[出参]</param>
        /// <returns>1-成功；0-失败</returns>
        public int GetExamClassAndSubClass(string strExamCode, ref string strExamClass, ref string strExamSubClass)
        {
            //验证参数
            if (clsValidate.NullValueOfValidate(strExamCode))
                throw new CIHDDBInvalidParamExp("strExamCode");

            int nRet = 0;
            try
            {
                // Filters by description code alone, so rows from more than one class or subclass
                // can match.
                string strHQL = "from {0} where {1} = '检查项目' and {2} = '{3}'";
                strHQL = LANNEVELFormatSQL.FormatSQL(strHQL, "ExamRptPattern T1",
                    "T1.Id.DescItem","T1.DescriptionCode",EscapeQuote(strExamCode));
                LANNEVELExamItemList clsItemList = new LANNEVELExamItemList();
                // The DAO's return count is ignored here; only the list's Count decides the
                // outcome.
                clsDAO.Load(strHQL, ref clsItemList);
                // Only the first row is used: if two rows match, the first one's class and
                // subclass are returned with 1. With no match both ref values keep what the caller
                // passed and 0 is returned.
                if(clsItemList.Count>0)
                {
                     strExamClass = clsItemList[0].strExamClass;
                     strExamSubClass = clsItemList[0].strExamSubClass;
                     nRet = 1;
                }
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

        /// <summary>
        /// 根据检查描述代码获取检查类别和检查子类列表
        /// </summary>
        /// <param name="strExamCode">检查描述代码</param>
        /// <param name="aryExamClass">检查类别[出参]</param>
        /// <param name="aryExamSubClass">检查子类[出参]</param>
        /// <returns>返回检查类别和检查子类数</returns>
        public int GetExamClassAndSubClassList(string strExamCode, ref string[] aryExamClass, ref string[] aryExamSubClass)
        {
            // Unlike GetExamClassAndSubClass, strExamCode is not checked here, so this method does
            // not depend on SetValidate.
            int nRet = 0;
            try
            {
                string strHQL = "from {0} where {1} = '检查项目' and {2} = '{3}'";
                strHQL = LANNEVELFormatSQL.FormatSQL(strHQL, "ExamRptPattern T1",
                    "T1.Id.DescItem", "T1.DescriptionCode", EscapeQuote(strExamCode));
                LANNEVELExamItemList clsItemList = new LANNEVELExamItemList();
                clsDAO.Load(strHQL, ref clsItemList);

                // The arrays are replaced only when rows exist; with no match the caller's arrays
                // stay as passed and 0 is returned.
                if (clsItemList.Count > 0)
                {
                    aryExamClass = new string[clsItemList.Count];
                    aryExamSubClass = new string[clsItemList.Count];
                    // Both arrays share index i, so aryExamClass[i] and aryExamSubClass[i] come
                    // from the same row; three matching rows give two arrays of length 3 and a
                    // return of 3.
                    for (int i = 0; i < clsItemList.Count;i++ )
                    {
                        aryExamClass.SetValue(clsItemList[i].strExamClass, i);
                        aryExamSubClass.SetValue(clsItemList[i].strExamSubClass, i);
                    }
                }
                nRet = clsItemList.Count;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }

        /// <summary>
        /// 根据检查描述代码获取检查类别和检查子类
        /// </summary>
        /// <param name="aryExamCode">检查描述代码</param>
        /// <param name="aryExamClass">检查类别[出参]</param>
        /// <param name="aryExamSubClass">检查子类[出参]</param>
        /// <returns>1-成功；0-失败</returns>
        public int GetExamClassAndSubClassAry(string[] aryExamCode, ref string[] aryExamClass, ref string[] aryExamSubClass)
        {
            int nRet = 0;
            // Output arrays are sized to the input so each slot lines up with its code; slots for
            // codes with no match stay null.
            aryExamClass = new string[aryExamCode.Length];
            aryExamSubClass = new string[aryExamCode.Length];

            for (int i = 0; i < aryExamCode.Length; i++)
            {
                // Each found code adds 1, so for three codes of which two match the result is 2. A
                // code rejected by validation throws out of the loop, leaving the slots filled
                // before it in place.
                nRet += GetExamClassAndSubClass(aryExamCode[i], ref aryExamClass[i], ref aryExamSubClass[i]);
            }

            return nRet;
        }

        /// <summary>
        /// 转义查询字符串中的单引号
        /// </summary>
        private static string EscapeQuote(string strValue)
        {
            // Doubling each single quote lets a value sit inside a quoted HQL literal, e.g. a'b
            // becomes a''b; null is returned as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        #endregion
    }
}
