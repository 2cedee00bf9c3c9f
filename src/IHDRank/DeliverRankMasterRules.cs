/*
 * Saves and deletes shift-handover master records through DeliverRankMasterDAO.
 * InsertDeliverRankMaster first checks the required fields, then copies every field of the
 * IHDDeliverRankMaster into a ModelMapping.DeliverRankMaster and hands it to the DAO's Merge.
 * DeleteDeliverRankMaster looks up the record by serial number with HQL and deletes it only if one
 * is found. Every exception is logged through AddLog and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.IHDRank
{
    /// <summary>
    /// 交接班业务规则类
    /// </summary>
    public class DeliverRankMasterRules : CIHDDBBase, IValidatenable<DeliverRankMasterValidate>
    {
        /// <summary>
        /// Set once by the constructor; both operations go through it.
        /// </summary>
        private DeliverRankMasterDAO patExamDAO;
        /// <summary>
        /// Filled in by SetValidate.
        /// </summary>
        private DeliverRankMasterValidate patExamValidate;

        public DeliverRankMasterRules(DeliverRankMasterDAO _patExamDAO)
        {
            patExamDAO = _patExamDAO;
        }

        #region IValidatenable<DeliverRankMasterValidate> Members

        public void SetValidate(DeliverRankMasterValidate validateClass)
        {
            patExamValidate = validateClass;
        }

        #endregion

        #region IDeliverRankMasterRules Members
        /// <summary>
        /// 插入交接班总单
        /// </summary>
        /// <param name="clsDeliverRankMaster">交接班总单</param>
        /// <returns>1：插入成功 ;0：插入失败</returns>
        public int InsertDeliverRankMaster(IHDDeliverRankMaster clsDeliverRankMaster)
        {
            int bSucceed = 0;
            try
            {
                // The four checks below cover every field read with .Value or needed as a key.
                // Without them, .Value on a null serial number or date would throw.
                if (clsDeliverRankMaster == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankMaster");
                }

                // Serial number, deliver date, rank code and ward code are the only required
                // fields. All other fields may be null.
                if (clsDeliverRankMaster.lSerialNo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankMaster.lSerialNo");
                }
                if (clsDeliverRankMaster.dtDeliverDate == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankMaster.dtDeliverDate");
                }
                if (clsDeliverRankMaster.strRankCode == null || clsDeliverRankMaster.strRankCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankMaster.strRankCode");
                }
                if (clsDeliverRankMaster.strWardCode == null || clsDeliverRankMaster.strWardCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsDeliverRankMaster.strWardCode");
                }

                ModelMapping.DeliverRankMaster clsPatExam = new ModelMapping.DeliverRankMaster();
                // Strings are copied unchanged. Nullable integer counts are widened to decimal?
                // and keep null.
                clsPatExam.AdmissionNum = clsDeliverRankMaster.strAdmissionNum;
                clsPatExam.ChargeNurse = clsDeliverRankMaster.strChargeNurse;
                clsPatExam.CriticalCondNum = clsDeliverRankMaster.strCriticalCondNum;
                // Safe to read .Value here because of the null check at 492.
                clsPatExam.DeliverDate = clsDeliverRankMaster.dtDeliverDate.Value;
                clsPatExam.DiedNum = clsDeliverRankMaster.strDiedNum;
                clsPatExam.DischargeNum = clsDeliverRankMaster.strDischargeNum;
                clsPatExam.FirstDeliverTime = clsDeliverRankMaster.dtFirstDeliverDate;
                clsPatExam.FirstLevelNursNum = clsDeliverRankMaster.strFirstLevelNurseNum;
                clsPatExam.FirstNurse = clsDeliverRankMaster.strFirstNurse;
                clsPatExam.OperationNum = clsDeliverRankMaster.strOperationNum;
                clsPatExam.RankCode = clsDeliverRankMaster.strRankCode;
                clsPatExam.SecondDeliverTime = clsDeliverRankMaster.dtSecondDeliverDate;
                clsPatExam.SecondLevelNursNum = clsDeliverRankMaster.nSecondLevelNurseNum == null ? null : (decimal?)clsDeliverRankMaster.nSecondLevelNurseNum;
                clsPatExam.SecondNurse = clsDeliverRankMaster.strSecondNurse;
                // Safe to read .Value here because of the null check at 488.
                clsPatExam.SerialNo = clsDeliverRankMaster.lSerialNo.Value;
                clsPatExam.SeriousCondNum = clsDeliverRankMaster.nSeriousCondNum == null ? null : (decimal?)clsDeliverRankMaster.nSeriousCondNum;
                clsPatExam.SignIndicator = clsDeliverRankMaster.nSignIndicator == null ? null : (decimal?)clsDeliverRankMaster.nSignIndicator;
                clsPatExam.ThirdDeliverTime = clsDeliverRankMaster.dtThirdDeliverDate;
                clsPatExam.ThirdNurse = clsDeliverRankMaster.strThirdNurse;
                clsPatExam.TotalNum = clsDeliverRankMaster.strTotalNum;
                clsPatExam.TransferdFromNum = clsDeliverRankMaster.strTransferdFromNum;
                clsPatExam.TransferdToNum = clsDeliverRankMaster.strTransferdToNum;
                clsPatExam.WardCode = clsDeliverRankMaster.strWardCode;

                #region 保存新增统计字段
                // These statistics fields are copied one to one. The source names
                // strSpecialAccount1 to 6 map to SpcialAccount1 to 6.
                clsPatExam.ChildbirthNum = clsDeliverRankMaster.strChildbirthNum;
                clsPatExam.OrderOperationNum = clsDeliverRankMaster.strOrderOperationNum;
                clsPatExam.SpecialNurseNum = clsDeliverRankMaster.strSpecialNurseNum;
                clsPatExam.MilitaryNum = clsDeliverRankMaster.strMilitaryNum;
                clsPatExam.NowTotalNum = clsDeliverRankMaster.strNowTotalNum;
                clsPatExam.SpcialAccount1 = clsDeliverRankMaster.strSpecialAccount1;
                clsPatExam.SpcialAccount2 = clsDeliverRankMaster.strSpecialAccount2;
                clsPatExam.SpcialAccount3 = clsDeliverRankMaster.strSpecialAccount3;
                clsPatExam.SpcialAccount4 = clsDeliverRankMaster.strSpecialAccount4;
                clsPatExam.SpcialAccount5 = clsDeliverRankMaster.strSpecialAccount5;
                clsPatExam.SpcialAccount6 = clsDeliverRankMaster.strSpecialAccount6;

                #endregion

                // The method returns 1 once Merge returns. Any failure surfaces as a
                // CIHDDBException, never as 0.
                patExamDAO.Merge(clsPatExam);
                bSucceed = 1;
            }
            catch (Exception error)
            {
                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;
        }
        /// <summary>
        /// 删除交接班
        /// </summary>
        /// <param name="lSerialNo">交接班总单号</param>
        /// <returns>1：删除成功  0：删除失败</returns>
        public int DeleteDeliverRankMaster(long lSerialNo)
        {
            int bSucceed = 0;
            try
            {
                // The long is written into the HQL as a number, so no quoting is needed. For
                // example, 42 gives "from DeliverRankMaster a where  a.SerialNo=42".
                string strHql = string.Format("from DeliverRankMaster a where  a.SerialNo={0}", lSerialNo);
                ModelMapping.DeliverRankMaster clsDeliverRankMaster = patExamDAO.GetDliverRankMaster(strHql);
                // If no record matches, the method returns 0 without throwing. This is its only
                // way to report that nothing was deleted.
                if (clsDeliverRankMaster != null)
                {
                    patExamDAO.Delete(clsDeliverRankMaster);
                    bSucceed = 1;
                }

            }
            catch (Exception error)
            {

                AddLog(error);
                throw new CIHDDBException(error);
            }
            return bSucceed;
        }
        #endregion
    }
}
