/*
 * Fetches the whole patient status change table through the DAO given at construction, after
 * checking the target list with the validator set by SetValidate. SetValidate has to be called
 * first, since GetPatStatusChgList reads the validator before anything else.
 */
using System;
using System.Linq;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class PatientStatusChgDictRules : CIHDDBBase, IValidatenable<PatientStatusChgDictValidate>
    {
        #region 1、内部变量

        //声明数据基类
        private PatientStatusChgDictDAO classDictDAO;
        private PatientStatusChgDictValidate classDictValidate;
        #endregion

        #region 2、构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public PatientStatusChgDictRules(PatientStatusChgDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        #endregion

        #region 3、设置验证操作
        /// <summary>
        /// 设置验证操作
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(PatientStatusChgDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        #endregion

        #region 4、获取病人类别表
        /// <summary>
        /// 获取病人类别表
        /// </summary>
        /// <param name="clsListPatStatusChg"></param>
        /// <returns></returns>
        public int GetPatStatusChgList(ref IHDPatStatusChgList clsListPatStatusChg)
        {
            int nRecordCount = 0;
            // Here a false answer from the validator means the list is not usable; this check sits
            // outside the try, so its exception reaches the caller unwrapped.
            if (classDictValidate.NullValueOfValidate(clsListPatStatusChg) == false)
            {
                throw new CIHDDBInvalidParamExp("clsListPatStatusChg");
            }
            // There is no where clause, so every row of the table is loaded.
            string strHql = "from PatientStatusChgDict table";
            try
            {
                nRecordCount = classDictDAO.Load(strHql, ref clsListPatStatusChg);
            }
            catch (Exception ex)
            {
                // DAO failures are logged and rethrown wrapped in CIHDDBException.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRecordCount;//获取病人类别表的记录数
        }
        #endregion
    }
}
