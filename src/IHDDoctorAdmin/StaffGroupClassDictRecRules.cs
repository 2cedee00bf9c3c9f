/*
 * Loads every staff group class dictionary row into a caller's list through the DAO given to the
 * constructor. The list is null-checked and cleared here, and the DAO's GetStaffGroupClassList
 * then receives the HQL; the count it returns is passed back. Any failure inside the method,
 * including the null-list error, is logged and rethrown as CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorAdmin
{
    /// <summary>
    /// HIS_5.3.2
    /// 2014-3-18
    /// 员工组分类字典表 业务逻辑实现类
    /// StaffGroupClassDictDAO
    /// </summary>
    public class StaffGroupClassDictRecRules : CIHDDBBase, IValidatenable<StaffGroupClassDictValidate>
    {
        /// <summary>
        /// 保存员工组分类字典 数据操作类对象
        /// </summary>
        private StaffGroupClassDictDAO staffGroupClassDictDAO;
        /// <summary>
        /// 保存员工组分类字典 验证类对象
        /// </summary>
        private StaffGroupClassDictValidate staffGroupClassDictValidate;

        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="_examItemDAO"></param>
        public StaffGroupClassDictRecRules(StaffGroupClassDictDAO _examItemDAO)
        {
            staffGroupClassDictDAO = _examItemDAO;
        }

        #region IValidatenable 成员
        public void SetValidate(StaffGroupClassDictValidate validateClass)
        {
            staffGroupClassDictValidate = (StaffGroupClassDictValidate)validateClass;
        }
        #endregion

        /// <summary>
        /// 查询员工组分类 列表
        /// </summary>
        /// <param name="clsListStaffGroupClass">员工组分类 列表</param>
        /// <returns>执行记录 该nCount小于1则执行数据添加操作失败</returns>
        public int GetStaffGroupClassList(ref IHDStaffGroupClassList clsListStaffGroupClass)
        {
            int nCount = 0;
            try
            {
                //判断数据的有效性，如对象引用空，数据上下限

                //非空判断
                if (clsListStaffGroupClass == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListStaffGroupClass");
                }
                // There is no where or order clause, so every StaffGroupClassDict row is
                // requested, in database order.
                string strQuery = @"from StaffGroupClassDict a";
                // The list is emptied before the DAO runs, so a query that fails part way leaves
                // no stale entries.
                clsListStaffGroupClass.Clear();
                nCount = staffGroupClassDictDAO.GetStaffGroupClassList(strQuery, ref clsListStaffGroupClass);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nCount;
        }    
    }
}
