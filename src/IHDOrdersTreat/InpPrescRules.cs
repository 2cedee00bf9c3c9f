/*
 * Handles inpatient prescription records. Save and Update copy an IHDInpPresc into a new
 * ModelMapping.InpPresc, check it with InpPrescValidate.CompleteOfValidate and hand it to
 * InpPrescDAO. GetInpPresc and DeleteInpPresc build query strings from a patient ID and visit
 * number. SetValidate must be called before Save or Update, because both use the validator.
 * Failures inside each try, including argument and validation errors, are logged and rethrown as
 * CIHDDBException, while Del calls the DAO directly with no logging or wrapping.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using NHibernate;
using Iesi.Collections;
using DataDeal;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    public class InpPrescRules : CIHDDBBase,IValidatenable<InpPrescValidate>
    {
        #region FieldMemeber
        private InpPrescDAO classDictDAO;
        /// <summary>
        /// Set by SetValidate; Save and Update call it, so it must be set before either runs.
        /// </summary>
        private InpPrescValidate  classDictValidate; 
        #endregion
        #region  构造方法
        public InpPrescRules(InpPrescDAO classDictDAO)
        {

            this.classDictDAO = classDictDAO;
           
        }
        #endregion

        public void SetValidate(InpPrescValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 添加对象
        /// </summary>
        public ModelMapping.InpPresc  Save(IHDInpPresc entity)
        {
            // The mapping runs before the try, so a failed conversion here escapes without being
            // logged or wrapped.
            ModelMapping.InpPresc at = new InpPresc();
            
            at.Amount = Convert.ToDecimal(entity.dAmount);
            at.Administration = entity.strAdministration;
            at.ChargeIndicator =Convert.ToInt32(entity.eChargeIndicator);
            at.Charges =Convert.ToDecimal(entity.dCharges);
            at.Costs = Convert.ToDecimal( entity.dCosts);
            at.Dispensary = entity.strDispensary;
            at.Dosage = Convert.ToDecimal( entity.dDosage);
            at.DosageUnits=entity.strDosageUnits;
            at.DrugCode = entity.strDrugCode;
            at.DrugName = entity.strDrugNmae;
            at.DrugSpec = entity.strDrugSpec;
            at.FirmId = entity.strFirmId;
            at.Frequency = entity.strFrequency;
            // The key is a composite InpPrescId of item number, patient ID and visit ID, all three
            // copied from the input.
            at.Id = new InpPrescId();
            at.Id.ItemNo =  Convert.ToDecimal( entity.nItemNo);
            at.Id.PatientId = entity.strPatientId;
            at.Id.VisitId = Convert.ToDecimal( entity.nVisitId);
            // The item class is converted to a char and stored as a one-character string.
            at.ItemClass=  Convert.ToChar(entity.eChargeItemClass).ToString();
            at.Meno = entity.strMemo;
           
            at.PrescClass = entity.strPrescClass;
            at.PrescId = entity.strPrescId;
            // These three nullable numbers stay null in the entity when the input is null, rather
            // than being converted.
            at.PrescNo = entity.nPrescNo==null?(decimal?)null:Convert.ToDecimal( entity.nPrescNo);
            at.ProvidedIndicator = entity.nProvidedIndicator==null?(decimal?)null:Convert.ToDecimal( entity.nProvidedIndicator);
            at.Repetition = entity.nRepetition==null?(decimal?)null:Convert.ToDecimal(entity.nRepetition);
            at.Units = entity.strUnits;
            string strErrText = string.Empty;
            try
            {
                // A failed check throws a plain Exception carrying the validator's text. The catch
                // below logs it and wraps it, so the message reaches the caller as the inner
                // exception of CIHDDBException.
                if (this.classDictValidate.CompleteOfValidate(at, ref strErrText))
                {

                    return this.classDictDAO.Save(at);
                  

                }
                else
                {
                    throw new Exception(strErrText);
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }     
        /// <summary>
        /// 修改对象
        /// </summary>
        public ModelMapping.InpPresc Update(IHDInpPresc entity)
        {
            // Maps the input exactly as Save does, building a new entity rather than loading the
            // stored one, and passes it to the DAO's Update after the same check.
            ModelMapping.InpPresc at = new InpPresc();

            at.Amount = Convert.ToDecimal(entity.dAmount);
            at.Administration = entity.strAdministration;
            at.ChargeIndicator = Convert.ToInt32(entity.eChargeIndicator);
            at.Charges = Convert.ToDecimal(entity.dCharges);
            at.Costs = Convert.ToDecimal(entity.dCosts);
            at.Dispensary = entity.strDispensary;
            at.Dosage = Convert.ToDecimal(entity.dDosage);
            at.DosageUnits = entity.strDosageUnits;
            at.DrugCode = entity.strDrugCode;
            at.DrugName = entity.strDrugNmae;
            at.DrugSpec = entity.strDrugSpec;
            at.FirmId = entity.strFirmId;
            at.Frequency = entity.strFrequency;
            at.Id = new InpPrescId();
            at.Id.ItemNo = Convert.ToDecimal(entity.nItemNo);
            at.Id.PatientId = entity.strPatientId;
            at.Id.VisitId = Convert.ToDecimal(entity.nVisitId);
            at.ItemClass = Convert.ToChar(entity.eChargeItemClass).ToString();
            at.Meno = entity.strMemo;

            at.PrescClass = entity.strPrescClass;
            at.PrescId = entity.strPrescId;
            at.PrescNo = entity.nPrescNo == null ? (decimal?)null : Convert.ToDecimal(entity.nPrescNo);
            at.ProvidedIndicator = entity.nProvidedIndicator == null ? (decimal?)null : Convert.ToDecimal(entity.nProvidedIndicator);
            at.Repetition = entity.nRepetition == null ? (decimal?)null : Convert.ToDecimal(entity.nRepetition);
            at.Units = entity.strUnits;
            string strErrText = string.Empty;
            try
            {
                if (this.classDictValidate.CompleteOfValidate(at, ref strErrText))
                {

                    return this.classDictDAO.Update(at);
                  
                }
                else
                {
                    throw new Exception(strErrText);
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }       
       
        /// <summary>
        /// 删除对象
        /// </summary>
        public void Del(ModelMapping.InpPresc entity)
        { 
            // Passes the entity straight to the DAO, with no check, logging or wrapping.
            this.classDictDAO.Del(entity);
        }

        /// <summary>
        /// 获取住院医嘱信息
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <param name="nVisitId">住院次数</param>
        /// <param name="clsListInpPresc">住院医嘱信息</param>
        /// <returns>数量</returns>
        public int GetInpPresc(string strPatientId, int nVisitId, ref IHDInpPrescList clsListInpPresc)
        {
            int iCount = 0;
            try
            {
                // Both argument checks sit inside the try, so a CIHDDBInvalidParamExp is logged
                // and arrives wrapped in CIHDDBException.
                if (clsListInpPresc == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListInpPresc");
                }
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // Outer-joins Inp_Presc to Drug_Storage_Dept on dispensary, so orders without a
                // matching storage department still come back, ordered by patient, visit,
                // prescription number and item number. For patient A'1 and visit 2, the filter
                // reads a.Patient_Id='A''1' and a.Visit_Id=2.
                string strSql = "select * from Inp_Presc a,Drug_Storage_Dept b where a.Dispensary=b.Storage_Code(+) and a.Patient_Id='" + strPatientId.Replace("'", "''") + "' and a.Visit_Id=" + nVisitId + " order by a.Patient_Id,a.Visit_Id,a.Presc_No,a.Item_No";
                // The list is cleared first, so it holds only this query's rows and the count is
                // taken after the DAO fills it.
                clsListInpPresc.Clear();
                classDictDAO.GetInpPresc(strSql, ref clsListInpPresc);
                iCount = clsListInpPresc.Count;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iCount;
        }

        /// <summary>
        /// 住院转科导入，删除住院i后医嘱接口
        /// </summary>
        /// <param name="strPatientId">病人ID</param>
        /// <param name="nVisitId">住院次数</param>
        /// <param name="nItemNo">项目序号</param>
        /// <returns>删除数量</returns>
        public int DeleteInpPresc(string strPatientId,int nVisitId,int nItemNo)
        {
            int iCount = 0;
            try
            {
                // As in GetInpPresc, a missing patient ID is logged and wrapped rather than thrown
                // directly.
                if (strPatientId == null || strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }
                // The HQL matches on all three parts of the composite key (patient ID, visit ID
                // and item number), so it targets at most one row. Quotes in the ID are doubled.
                string strHql = "from InpPresc t where t.Id.PatientId='" + strPatientId.Replace("'", "''") + "' and t.Id.VisitId=" + nVisitId+ " and t.Id.ItemNo="+ nItemNo;
                // The count is whatever the DAO's delete reports.
                iCount = classDictDAO.DeleteInpPresc(strHql); 

            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iCount;
        }

    }




}
