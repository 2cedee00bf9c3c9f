/*
 * Builds one HQL union query that lists diagnosis codes together with their old-code mappings. It
 * loads the result into the caller's ICD list through the injected DAO. SetValidate must run
 * before GetICDInfo, because the list argument is checked through the validator field.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.ELVARELDictAdmin
{
    public class IHDListICDRules:CIHDDBBase,IValidatenable<IHDListICDValidate>
    {
        //数据库操作对象
        private IHDListICDDAO classDictDAO;
        //验证类
        private IHDListICDValidate classDictValidate;

        //构造函数
        public IHDListICDRules(IHDListICDDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        ///设置验证类
        public void SetValidate(IHDListICDValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        /// <summary>
        /// 获取ICD列表
        /// </summary>
        /// <param name="clsListICD">ICD列表</param>
        /// <returns>>=0数量，异常抛异常</returns>
        public int GetICDInfo(ref IHDICDList clsListICD)
        {
            int nRecordCount=0;
            if (!classDictValidate.NullValueOfValidate(clsListICD))
            {
                throw (new CIHDDBInvalidParamExp("clsListICD"));
            }

            // First branch: diagnoses that have a comparison row, joined to both the current and
            // the old dictionary. The six columns are current input code, old input code, name,
            // current code, old code, old name, and every later branch must keep this order.
            string strSql = "select {0} ,{1} ,{2} ,{3} ,{4} ,{5}  from "
                        + "{6},{7},{8} where {9}={10} and {11}={12}";
            
            strSql = string.Format(strSql, "T1.InputCode", "T2.InputCode", "T1.DiagnosisName"
                                       , "T1.DiagnosisCode", "T3.Id.OldCode", "T3.Id.OldName"
                                       , "DiagnosisDict T1", "OldDiagnosisDict T2", "DiagnosisCodeCompare T3"
                                       , "T3.NewCode", "T1.DiagnosisCode", "T3.Id.OldCode"
                                       , "T2.Id.DiagnosisCode");

            //判断当前表中存在的数据 
            string strSql1 = " UNION select {0} ,{1} ,{2} ,{3} ,{4} ,{5}  from "
                          + "{6},{7} where {8}(+)={9} and {10} is null";

            // Uses the Oracle (+) outer-join marker plus an is-null test on the comparison table
            // to keep current diagnoses with no comparison row. In this branch the old input code
            // column repeats the current one.
            strSql1 = strSql + string.Format(strSql1, "T1.InputCode", "T1.InputCode", "T1.DiagnosisName"
                                    , "T1.DiagnosisCode", "T3.Id.OldCode", "T3.Id.OldName"
                                    , "DiagnosisDict T1", "DiagnosisCodeCompare T3"
                                    , "T3.NewCode", "T1.DiagnosisCode", "T3.NewCode");



            //判断老编码表中存在的数据 
            string strSql2 = " UNION select {0} ,{1} ,{2} ,{3} ,{4} ,{5}  from "
                          + "{6},{7} where {8}(+)={9} and {10} is null";

            // The third branch keeps old dictionary codes with no comparison row, so its name and
            // current code come from the unmatched comparison side. Each branch is appended to the
            // previous string, so strSql2 holds the whole union.
            strSql2 = strSql1 + string.Format(strSql2, "T2.InputCode", "T2.InputCode", "T3.NewName"
                                    , "T3.NewCode", "T2.Id.DiagnosisCode", "T2.Id.DiagnosisName"
                                    , "OldDiagnosisDict T2", "DiagnosisCodeCompare T3"
                                    , "T3.Id.OldCode", "T2.Id.DiagnosisCode" , "T3.Id.OldCode");
            try
            {
                // The DAO's record count is returned; exceptions are logged and rethrown wrapped
                // in CIHDDBException.
                nRecordCount = this.classDictDAO.Load(strSql2, ref clsListICD);
            }
            catch (Exception exp)
            {
                AddLog(exp);
                throw (new CIHDDBException(exp));
            }

            return nRecordCount;
        }
    }
}
