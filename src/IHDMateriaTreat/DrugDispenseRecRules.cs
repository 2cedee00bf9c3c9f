/*
 * Builds a drug-dispense record entity from the data-model object and inserts it through a DAO.
 * Unlike the rules classes that receive an injected DAO and validator, this one creates its own
 * DrugDispenseRecValidate and a DrugDispenseRecDAO over the given NHibernate session, so inserts
 * run on that session.
 */
using System;

namespace DataDeal.IHDMateriaTreat
{
    public class DrugDispenseRecRules : CIHDDBBase
    {
        private IDrugDispenseRecDAO idao;
        private DrugDispenseRecValidate vaildate;

        public DrugDispenseRecRules(NHibernate.ISession session)
        {
            vaildate = new DrugDispenseRecValidate();
            idao = new DrugDispenseRecDAO(session);
        }
        /// <summary>
        /// 药品信息表插入
        /// </summary>
        /// <param name="clsDrugDispenseRec">药品发药记录对象</param>
        /// <returns></returns>
        public int InsertDrugDispenseRec(EMRS.DataModel.IHDDrugDispenseRec clsDrugDispenseRec)
        {
            int iResult = 0;
            try
            {
                // The validator returns error text rather than a flag, and any non-empty text
                // aborts the insert. Because the throw is inside the try, it is logged and wrapped
                // in CIHDDBException.
                string strErrorTip = vaildate.InsertDrugDispenseRecValidate(clsDrugDispenseRec);
                if (!string.IsNullOrEmpty(strErrorTip))
                {
                    throw new CIHDDBInvalidParamExp(strErrorTip);
                }

                ModelMapping.DrugDispenseRec entDrugDispenseRec = new ModelMapping.DrugDispenseRec();
                // The composite Id is created before the key fields are copied into it: dispensing
                // time, order number and sub-number, patient ID and visit ID.
                entDrugDispenseRec.Id = new ModelMapping.DrugDispenseRecId();
                entDrugDispenseRec.ChargeIndicator = clsDrugDispenseRec.nChargeIndicator == null ? null : (decimal?)clsDrugDispenseRec.nChargeIndicator;
                entDrugDispenseRec.Charges = clsDrugDispenseRec.dCharges == null ? null : (decimal?)clsDrugDispenseRec.dCharges;
                entDrugDispenseRec.Costs = clsDrugDispenseRec.dCosts == null ? null : (decimal?)clsDrugDispenseRec.dCosts;
                entDrugDispenseRec.Dispensary = clsDrugDispenseRec.strDispensary;
                entDrugDispenseRec.DispenseAmount = clsDrugDispenseRec.nDispensaryAmount == null ? null : (decimal?)clsDrugDispenseRec.nDispensaryAmount;
                // .Value on a nullable key field throws if that field is null, and the error ends
                // up as a wrapped CIHDDBException; the non-key nullable numbers keep null as
                // decimal?.
                entDrugDispenseRec.Id.DispensingDateTime = clsDrugDispenseRec.dtDispensaryDatetime.Value;
                entDrugDispenseRec.DispensingProvider = clsDrugDispenseRec.strDispensaryProvider;
                entDrugDispenseRec.DrugCode = clsDrugDispenseRec.strDrugCode;
                entDrugDispenseRec.DrugSpec = clsDrugDispenseRec.strDrugSpec;
                entDrugDispenseRec.DrugUnits = clsDrugDispenseRec.strDrugUnits;
                entDrugDispenseRec.FirmId = clsDrugDispenseRec.strFirmId;
                entDrugDispenseRec.Id.OrderNo = clsDrugDispenseRec.nOrderNo.Value;
                entDrugDispenseRec.Id.OrderSubNo = clsDrugDispenseRec.nOrderSubNo.Value;
                entDrugDispenseRec.OrderedBy = clsDrugDispenseRec.strOrderedby;
                entDrugDispenseRec.Id.PatientId = clsDrugDispenseRec.strPatientId;
                entDrugDispenseRec.Id.VisitId = clsDrugDispenseRec.nVisitID.Value;

                idao.InsertDrugDispenseRec(entDrugDispenseRec);
                // The method returns 1 only after the DAO insert completes.
                iResult = 1;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return iResult;
        }
    }
}
