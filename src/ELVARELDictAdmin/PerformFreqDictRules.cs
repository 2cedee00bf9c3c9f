/*
 * Loads the perform-frequency dictionary into a list the caller supplies. The validator from
 * SetValidate checks that the list is not null before the try block, so it must be set first. The
 * query is a five-column projection, and load failures are logged and wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    public class PerformFreqDictRules : CIHDDBBase, IValidatenable<PerformFreqDictValidate>
    {
        private PerformFreqDictDAO classDictDAO;
        private PerformFreqDictValidate classDictValidate;
        public PerformFreqDictRules(PerformFreqDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(PerformFreqDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得执行频率字典列表
        /// </summary>
        /// <param name="clsListPerformFreq">返回执行频率字典</param>
        /// <returns>操作成功或失败</returns>
        public int GetPerfromFreqList(ref IHDPerformFreqList clsListPerformFreq)
        {
            int result = 0;

            if (!classDictValidate.NullValueOfValidate(clsListPerformFreq))
            {
                throw new CIHDDBInvalidParamExp("clsListPerformFreq");
            }

            // The query projects SerialNo, FreqDesc, FreqCounter, FreqInterval and
            // FreqIntervalUnits in that order, with no order by clause. The DAO's Load has to read
            // the columns in the same order.
            string strHql = "select table.SerialNo,table.FreqDesc,table.FreqCounter,table.FreqInterval,table.FreqIntervalUnits from PerformFreqDict table";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListPerformFreq);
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
