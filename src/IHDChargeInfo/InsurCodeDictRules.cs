/*
 * Looks up the insurance-code mappings for one charge type and copies each InsurCodeDict entity
 * into an IHDINSUR_CODE_DICT in the caller's list. The DAO's Get runs the HQL built here. Every
 * failure, including the charge-type check, is caught, logged and rethrown as CIHDDBException.
 * SetValidate stores a validator that GetMIQueryList does not consult.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
namespace DataDeal.IHDChargeInfo
{
    public class InsurCodeDictRules :
   CIHDDBBase,
IValidatenable<InsurCodeDictValidate>
    {
        private InsurCodeDictDAO classDictDAO;
        private InsurCodeDictValidate classDictValidate;
        /// <summary>
        /// 初始化
        /// </summary>

        public InsurCodeDictRules(InsurCodeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        /// <summary>
        /// 设置验证类
        /// </summary>
        /// <param name="validateClass"></param>

        public void SetValidate(InsurCodeDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        /// <summary>
        /// 得到收费对照医保码数据
        /// </summary>
        /// <param name="strPatientId"></param>
        /// <param name="nVisitId"></param>
        /// <param name="strChargeType"></param>
        /// <param name="clsListINSUR_CODE_DICT"></param>
        /// <returns></returns>

        public int GetMIQueryList(string strPatientId, int nVisitId,
            string strChargeType, ref IHDINSUR_CODE_DICTLIST
    clsListINSUR_CODE_DICT)
        {
            int nRet = 0;
            try
            {
                // strPatientId and nVisitId are not used, so only strChargeType drives the query.
                // A null charge type throws inside the try, so the caller receives it wrapped in
                // CIHDDBException rather than as CIHDDBInvalidParamExp.
                if (strChargeType == null)
                    throw new CIHDDBInvalidParamExp("strChargeType");
                // A null list is replaced with a new one, and the ref parameter passes it back to
                // the caller.
                if (clsListINSUR_CODE_DICT == null)
                    clsListINSUR_CODE_DICT = new IHDINSUR_CODE_DICTLIST();
                string strHql = "from {0} where {1}='{2}'";
                // Single quotes in the charge type are doubled before it goes inside the quoted
                // literal. For example, A'B becomes A''B, which keeps the value from ending the
                // string early.
                string strQuery = IHDFormatSQL.FormatSQL(strHql, "InsurCodeDict t",
                    "t.Id.ChargeType", strChargeType.Replace("'", "''"));
                System.Collections.Generic.IList<InsurCodeDict> ilist = classDictDAO.Get(strQuery);
                clsListINSUR_CODE_DICT.Clear();
                IHDINSUR_CODE_DICT iHDINSUR_CODE_DICT;
                foreach (InsurCodeDict t in ilist)
                {
                    iHDINSUR_CODE_DICT = new IHDINSUR_CODE_DICT();
                    iHDINSUR_CODE_DICT.StrChargeType = t.Id.ChargeType;
                    iHDINSUR_CODE_DICT.StrYBFL = t.Ybfl;
                    iHDINSUR_CODE_DICT.StrYBMC = t.Ybmc;
                    // Removes every 0x1A control character from the name, while null or empty
                    // names pass through unchanged.
                    if (!string.IsNullOrEmpty(iHDINSUR_CODE_DICT.StrYBMC))
                        iHDINSUR_CODE_DICT.StrYBMC = iHDINSUR_CODE_DICT.StrYBMC.Replace("\x1a", "");
                    iHDINSUR_CODE_DICT.StrYBJX = t.Ybjx;
                    iHDINSUR_CODE_DICT.StrYBDW = t.Ybdw;
                    iHDINSUR_CODE_DICT.StrSFYB = t.Sfyb;
                    iHDINSUR_CODE_DICT.StrZFBL = t.Zfbl;
                    iHDINSUR_CODE_DICT.StrMZFL = t.Mzfl;
                    iHDINSUR_CODE_DICT.StrYBFL = t.Ybfl;
                    iHDINSUR_CODE_DICT.StrZYFL = t.Zyfl;
                    iHDINSUR_CODE_DICT.StrYBDM = t.Id.Ybdm;
                    iHDINSUR_CODE_DICT.dYBDJ = t.Ybdj;
                    iHDINSUR_CODE_DICT.StrPYT = t.Pyt;
                    iHDINSUR_CODE_DICT.StrInsu = t.Insu;
                    clsListINSUR_CODE_DICT.Add(iHDINSUR_CODE_DICT);
                }
                // Returns the number of mapped rows, which is 0 when no entry matches the charge
                // type.
                nRet = clsListINSUR_CODE_DICT.Count;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRet;
        }
    }
}
