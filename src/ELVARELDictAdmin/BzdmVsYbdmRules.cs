/*
 * Reads the insurance-code mapping records for charge types. GetBZDMList selects the rows that
 * match one charge type and one code, and hands the result to the DAO's Load. GetHospToMIList
 * selects every row for a charge type, then copies each entity field by field into IHDBZDM_VS_YBDM
 * items itself. GetBZDMList depends on the validator from SetValidate, while GetHospToMIList
 * checks its own arguments. Both methods log failures and rethrow them wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
using System.Collections.Generic;
namespace DataDeal.ELVARELDictAdmin
{
    public class BzdmVsYbdmRules : CIHDDBBase, IValidatenable<BzdmVsYbdmValidate>
    {
        private BzdmVsYbdmDAO classDictDAO;
        private BzdmVsYbdmValidate classDictValidate;
        public BzdmVsYbdmRules(BzdmVsYbdmDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(BzdmVsYbdmValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得病种字典列表
        /// </summary>
        /// <param name="strChargeType">收费类别</param>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="clsListBZDMVSYBDM">病种字典</param>
        public int GetBZDMList(string strChargeType,string strDrugCode, ref IHDBZDMVSYBDMList clsListBZDMVSYBDM)
        {
            int result = 0;
            // These three checks run outside the try block, so a rejected argument reaches the
            // caller as a plain CIHDDBInvalidParamExp and is never logged.
            if (!classDictValidate.NullValueOfValidate(clsListBZDMVSYBDM))
            {
                throw new CIHDDBInvalidParamExp("clsListBZDMVSYBDM");
            }
            if (!classDictValidate.NullValueOfValidate(strChargeType))
            {
                throw new CIHDDBInvalidParamExp("strChargeType");
            }
            if (!classDictValidate.NullValueOfValidate(strDrugCode))
            {
                throw new CIHDDBInvalidParamExp("strDrugCode");
            }

            // The filter matches both parts of the composite Id, ChargeType and Dm. Single quotes
            // in each value are doubled so the value stays inside its quoted literal; for example,
            // a code A'1 becomes 'A''1'.
            string strHql = string.Format("from {0} where {1} = '{2}' and {3}= '{4}'", 
                "BzdmVsYbdm table", "table.Id.ChargeType", strChargeType.Replace("'", "''"), "table.Id.Dm", strDrugCode.Replace("'", "''"));
            try
            {
                result = classDictDAO.Load(strHql, ref clsListBZDMVSYBDM);
            }

            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }


            return result;
        }
          /// <summary>
        /// 获取本地医保代码对照
        /// </summary>
        /// <param name="strChargeType">收费类别</param>
        /// <param name="clsListBZDM_VS_YBDM">病种字典</param>
         public int GetHospToMIList(string strPatientId, int nVisitId, string strChargeType, ref IHDBZDM_VS_YBDMList clsListBZDM_VS_YBDM)
        {
            int result = 0;
            try
            {
                // This check sits inside the try block, so a null charge type is logged and
                // reaches the caller wrapped in CIHDDBException rather than as
                // CIHDDBInvalidParamExp.
                if (null == strChargeType)
                    throw new CIHDDBInvalidParamExp("strChargeType");

                // Unlike GetBZDMList, a null list is not an error here; a new list is created and
                // passed back through the ref parameter.
                if (null == clsListBZDM_VS_YBDM)
                    clsListBZDM_VS_YBDM = new IHDBZDM_VS_YBDMList();

                string strCriteria = "from {14} where {15}='{16}'";
                // The criteria string only refers to positions 14, 15 and 16 of the argument
                // array. Those positions hold the entity alias "BzdmVsYbdm t", the charge-type
                // property and the escaped charge type, so the query becomes "from BzdmVsYbdm t
                // where t.Id.ChargeType='…'".
                string strHql = IHDFormatSQL.FormatSQL(strCriteria, new object[] { "t.Id.ChargeType", "t.Id.Dm", "t.Id.Mc", "t.Id.Gg", "t.Id.Dw", "t.Id.Ybdm", "t.Ybmc", "t.Ybdw", "t.Mzfl", "t.Zyfl", "t.Sfyb", "t.Zfbl", "t.Ybdj", "t.Pyt", "BzdmVsYbdm t", "t.Id.ChargeType", strChargeType.Replace("'", "''") });
                
                IList<BzdmVsYbdm> entityList = classDictDAO.Get(strHql);
                // The list is cleared before it is filled, so anything the caller passed in is
                // dropped and only the rows from this query remain.
                clsListBZDM_VS_YBDM.Clear();
                IHDBZDM_VS_YBDM clsBZDM_VS_YBDM;
                foreach (BzdmVsYbdm entity in entityList)
                {
                    clsBZDM_VS_YBDM = new IHDBZDM_VS_YBDM();
                    clsBZDM_VS_YBDM.StrChargeType = entity.Id.ChargeType;
                    clsBZDM_VS_YBDM.StrDM = entity.Id.Dm;
                    clsBZDM_VS_YBDM.StrMC = entity.Id.Mc;
                    clsBZDM_VS_YBDM.StrGG = entity.Id.Gg;
                    clsBZDM_VS_YBDM.StrDW = entity.Id.Dw;
                    clsBZDM_VS_YBDM.StrYBDM = entity.Id.Ybdm;
                    clsBZDM_VS_YBDM.StrYBMC = entity.Ybmc;
                    clsBZDM_VS_YBDM.StrYBDW = entity.Ybdw;
                    clsBZDM_VS_YBDM.StrMZFL = entity.Mzfl;
                    clsBZDM_VS_YBDM.StrZYFL = entity.Zyfl;
                    clsBZDM_VS_YBDM.StrSFYB = entity.Sfyb;
                    clsBZDM_VS_YBDM.StrZFBL = entity.Zfbl;
                    // Ybdj goes through GetDecimalValue instead of being assigned directly,
                    // because the target field dYBDJ has a different type from the entity
                    // property.
                    clsBZDM_VS_YBDM.dYBDJ = DataTransactionMethod.GetDecimalValue(entity.Ybdj);
                    clsBZDM_VS_YBDM.StrPYT = entity.Pyt;
                    clsListBZDM_VS_YBDM.Add(clsBZDM_VS_YBDM);
                }
                // The result is the number of mapped rows, so 0 means nothing matched the charge
                // type.
                result = clsListBZDM_VS_YBDM.Count;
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
