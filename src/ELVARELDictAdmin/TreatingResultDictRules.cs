/*
 * Loads the treatment-result dictionary into a list the caller supplies. The validator from
 * SetValidate checks the list before the try block, so SetValidate must be called first. The query
 * is a four-column projection passed to the DAO's Load, and failures are logged and wrapped in
 * CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    public class TreatingResultDictRules : CIHDDBBase, IValidatenable<TreatingResultDictValidate>
    {
        private TreatingResultDictDAO classDictDAO;
        private TreatingResultDictValidate classDictValidate;
        public TreatingResultDictRules(TreatingResultDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(TreatingResultDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得治疗结果字典列表
        /// </summary>
        /// <param name="clsListTreatingResult">返回治疗结果字典</param>
        /// <returns>操作成功或失败</returns>
        public int GetTreatingResultList(ref IHDTreatingResultList clsListTreatingResult)
        {
            int result = 0;

            if (!classDictValidate.NullValueOfValidate(clsListTreatingResult))
            {
                throw new CIHDDBInvalidParamExp("clsListTreatingResult");
            }
            string strHql = "select " + "table.SerialNo" + "," + "table.TreatingResultName" + "," + "table.TreatingResultCode" + "," + "table.InputCode"
               + " from " + "TreatingResultDict table";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListTreatingResult);
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }


            return result;
        }
    }
}
