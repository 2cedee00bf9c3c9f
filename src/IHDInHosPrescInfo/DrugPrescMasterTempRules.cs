/*
 * Manages temporary inpatient prescription master records through the injected DAO. It converts
 * the data-model object into the mapped DrugPrescMasterTemp entity and saves it, deletes records
 * by a list of combined date-and-number keys through HQL, and draws new prescription numbers from
 * an Oracle sequence. Insert and delete rely on clsValidate, so SetValidate must be called first.
 * Every failure inside a try is logged and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 住院病人处方暂存信息表管理-数据操作类
    /// </summary>
    public class DrugPrescMasterTempRules : CIHDDBBase, IValidatenable<DrugPrescMasterTempValidate>
    {
        private DrugPrescMasterTempDAO clsDAO;
        private DrugPrescMasterTempValidate clsValidate;
        public DrugPrescMasterTempRules(DrugPrescMasterTempDAO classDA0)
        {
            this.clsDAO = classDA0;
        }
        #region IValidatenable Members
        public void SetValidate(DrugPrescMasterTempValidate validateClass)
        {
            this.clsValidate = validateClass;
        }
        #endregion

        #region 2014年3月20日  将IHD中的类组装城实体方法

        /// <summary>
        /// 将IHD中的类组装城实体方法，供保存和删除时调用
        /// </summary>
        /// <param name="clsInHosPrescTemp"></param>
        /// <returns></returns>
        private ModelMapping.DrugPrescMasterTemp CoverIHDClassToEntity(EMRS.DataModel.IHDInHosPrescTemp clsInHosPrescTemp)
        {

            // The key is prescription date plus prescription number; both .Value reads throw if
            // the field is null, so callers must check them first, as the insert method does.
            ModelMapping.DrugPrescMasterTemp entInHosPrescTemp = new ModelMapping.DrugPrescMasterTemp();
            ModelMapping.DrugPrescMasterTempId entDrugPrescMasterTempId = new ModelMapping.DrugPrescMasterTempId();
            entDrugPrescMasterTempId.PrescDate = clsInHosPrescTemp.dtPrescDate.Value;
            entDrugPrescMasterTempId.PrescNo = clsInHosPrescTemp.nPrescNo.Value;
            entInHosPrescTemp.Id = entDrugPrescMasterTempId;

            entInHosPrescTemp.ChargeType = clsInHosPrescTemp.strChargeType;
            // Nullable numbers are copied as nullable decimals, so a missing value stays null in
            // the entity rather than becoming 0.
            entInHosPrescTemp.Costs = clsInHosPrescTemp.dCost == null ? null : (decimal?)clsInHosPrescTemp.dCost;
            entInHosPrescTemp.Dispensary = clsInHosPrescTemp.strDispensaryCode;
            entInHosPrescTemp.EnteredBy = clsInHosPrescTemp.strEnteredBy;
            entInHosPrescTemp.Identity = clsInHosPrescTemp.strIdentity;
            entInHosPrescTemp.NamePhonetic = clsInHosPrescTemp.strNamePhonetic;
            entInHosPrescTemp.Name = clsInHosPrescTemp.strName;
            entInHosPrescTemp.OrderedBy = clsInHosPrescTemp.strOrderedBy;
            entInHosPrescTemp.PatientId = clsInHosPrescTemp.strPatientId;
            entInHosPrescTemp.Payments = clsInHosPrescTemp.dPayMents == null ? null : (decimal?)clsInHosPrescTemp.dPayMents;
            entInHosPrescTemp.PrescAttr = clsInHosPrescTemp.strPrescAttr;
            entInHosPrescTemp.PrescSource = clsInHosPrescTemp.nPrescSource == null ? null : (decimal?)clsInHosPrescTemp.nPrescSource;
            entInHosPrescTemp.PrescType = clsInHosPrescTemp.nPrescType == null ? null : (decimal?)clsInHosPrescTemp.nPrescType;
            entInHosPrescTemp.PrescribedBy = clsInHosPrescTemp.strPrescribedBy;
            entInHosPrescTemp.QueueId = clsInHosPrescTemp.strQueueId;
            entInHosPrescTemp.Repetition = clsInHosPrescTemp.nRepetition == null ? null : (decimal?)clsInHosPrescTemp.nRepetition;
            entInHosPrescTemp.Status = clsInHosPrescTemp.nStatus == null ? null : (decimal?)clsInHosPrescTemp.nStatus;
            entInHosPrescTemp.UnitInContract = clsInHosPrescTemp.strUnitInContract;

            return entInHosPrescTemp;
        }

        #endregion

        /// <summary>
        /// 增加住院病人处方暂存信息到数据库表drug_presc_master_temp
        /// </summary>
        /// <param name="clsInHosPrescTemp">病人处方暂存信息</param>
        /// <returns>成功 or 失败</returns>
        public int InsertInHosPrescTemp(EMRS.DataModel.IHDInHosPrescTemp clsInHosPrescTemp)
        {
            int nResult = 0;
            try
            {
                // Only the two key fields are checked; every other field may be null.
                if (clsValidate.NullValueOfValidate(clsInHosPrescTemp.nPrescNo))
                {
                    throw new CIHDDBInvalidParamExp("clsInHosPrescTemp.nPrescNo");
                }
                if (clsValidate.NullValueOfValidate(clsInHosPrescTemp.dtPrescDate))
                {
                    throw new CIHDDBInvalidParamExp("clsInHosPrescTemp.dtPrescDate");
                }
                ModelMapping.DrugPrescMasterTemp InHosPrescTemp = CoverIHDClassToEntity(clsInHosPrescTemp);

                clsDAO.Save(InHosPrescTemp);
                // The method returns 1 after a successful Save; failures are rethrown, not
                // returned as 0.
                nResult = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;

        }

        /// <summary>
        /// 批量删除住院病人处方
        /// </summary>
        /// <param name="strListPrescNo">处方编号列表</param>
        /// <returns>成功 or 失败</returns>
        public int DeleteInHosPrescTemp(List<string> strListPrescNo)
        {
            int nResult = 0;

            try
            {
                // A null or empty list is rejected, so the IN clause built below always has at
                // least one entry.
                if (clsValidate.NullValueOfValidate(strListPrescNo) || strListPrescNo.Count <= 0)
                {
                    throw new CIHDDBInvalidParamExp("strListPrescNo");
                }

                string strPrescNo = string.Empty;
                foreach (string strItem in strListPrescNo)
                {
                    // Each entry is quoted with its single quotes doubled, and a null entry adds
                    // an empty literal ''. The trailing comma is trimmed afterwards, so entries A
                    // and B become 'A','B'.
                    strPrescNo += "'" + (strItem == null ? null : strItem.Replace("'", "''")) + "',";
                }
                if (strPrescNo.Length > 0)
                {
                    strPrescNo = strPrescNo.TrimEnd(',');
                }

                //delete语句
                string strHQL = "from  DrugPrescMasterTemp a where to_char(trunc(a.Id.PrescDate),'yyyymmdd')||to_char(a.Id.PrescNo,'FM0009') in (" + strPrescNo + ")";
                // Each row's key is rebuilt as the prescription date in yyyymmdd form followed by
                // PrescNo formatted with 'FM0009', which pads to at least four digits without a
                // leading space. Number 12 yields the eight date digits then 0012, and 12345 stays
                // 12345. List entries must have this exact shape to match. The DAO's return value
                // is passed back.
                nResult = clsDAO.Delete(strHQL);

            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nResult;
        }
        /// <summary>
        /// 获取PrescNo的最大ID
        /// </summary>
        /// <param name="nPrescID">处方编号</param>
        /// <returns>成功 or 失败</returns>
        public int FetchNewInHosPrescID(ref int nPrescID)
        {
            // The result starts at 1, so success returns 1; the new number comes back through
            // nPrescID.
            int nResult = 1;
            //序列
            string strQueryPrescNo = "select DRUG_PRESC_N0_SEQ.nextval FROM dual";

            try
            {
                // Each call advances DRUG_PRESC_N0_SEQ, so a value that is drawn but not used is
                // skipped rather than handed out again.
                nPrescID = clsDAO.UniqueValue(strQueryPrescNo);

            }
            catch (System.Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nResult;
        }
    }
}
