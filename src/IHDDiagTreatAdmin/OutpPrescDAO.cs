/*
 * Maps outpatient prescription items from the IHDOutpPresc data model onto the OutpPresc entity
 * and writes them through the NHibernate session. SaveList and Update perform the same
 * field-by-field conversion, keyed by the composite id of serial number and item number, and both
 * reject an item lacking either key part with CIHDDBInvalidParamExp. Every write is flushed right
 * away, and Del runs a caller-supplied native SQL statement.
 */
using NHibernate;
using NHibernate.Cfg;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class OutpPrescDAO : BaseDAO
    {
        public OutpPrescDAO(ISession session)
            : base(session)
        {
        }

        //批量保存门诊处方集合
        public int SaveList(IHDOutpPrescList clsListOutpPresc)
        {
            int nRet = 0;

            // Each item is validated, saved and flushed in turn, so if a later item fails its
            // check the items before it have already been written by the time the exception
            // leaves.
            foreach (IHDOutpPresc clsOutpPresc in clsListOutpPresc)
            {
                if (clsOutpPresc.strSerialNO == null || clsOutpPresc.strSerialNO == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpPresc.strSerialNO");
                }
                if (clsOutpPresc.nItemNO == null)
                {
                    throw new CIHDDBInvalidParamExp("clsOutpPresc.nItemNO");
                }

                OutpPresc entityOutpPresc = new OutpPresc();
                entityOutpPresc.Id = new OutpPrescId();

                // Nullable numbers become decimal? and null stays null, so an absent visit number
                // is stored as null rather than zero.
                entityOutpPresc.VisitNo = clsOutpPresc.nVisitNO == null ? null : new decimal?((decimal)clsOutpPresc.nVisitNO);
                entityOutpPresc.Id.SerialNo = clsOutpPresc.strSerialNO;
                entityOutpPresc.VisitDate = clsOutpPresc.dtVisitDate;
                entityOutpPresc.PrescNo = clsOutpPresc.nPrescNO == null ? null : new decimal?((decimal)clsOutpPresc.nPrescNO);
                entityOutpPresc.PrescId = clsOutpPresc.strPrescID;
                // nItemNO was checked for null above, so this cast cannot fail on a missing value.
                entityOutpPresc.Id.ItemNo = (decimal)clsOutpPresc.nItemNO;
                // The enum is cast to int and then to a character, so a member whose value is 65
                // is stored as A; a null class gives an empty string, not null.
                entityOutpPresc.ItemClass = clsOutpPresc.eChargeItemClass == null ? string.Empty : ((char)(int)clsOutpPresc.eChargeItemClass).ToString();
                entityOutpPresc.DrugCode = clsOutpPresc.strDrugCode;
                entityOutpPresc.DrugName = clsOutpPresc.strDrugName;
                entityOutpPresc.DrugSpec = clsOutpPresc.strDrugSpec;
                entityOutpPresc.FirmId = clsOutpPresc.strFirmID;
                entityOutpPresc.Units = clsOutpPresc.strUnits;
                entityOutpPresc.Repetition = clsOutpPresc.nRepetition == null ? null : new decimal?((decimal)clsOutpPresc.nRepetition);
                // Doubles pass through decimal conversion, so 2.5 becomes 2.5m; a double outside
                // decimal's range or not a number throws OverflowException.
                entityOutpPresc.Amount = clsOutpPresc.dAmount == null ? null : new decimal?((decimal)(double)clsOutpPresc.dAmount);
                entityOutpPresc.Dosage = clsOutpPresc.dDosage == null ? null : new decimal?((decimal)(double)clsOutpPresc.dDosage);
                entityOutpPresc.DosageUnits = clsOutpPresc.strDosageUnits;
                entityOutpPresc.Administration = clsOutpPresc.strAdministration;
                entityOutpPresc.Frequency = clsOutpPresc.strFrequency;
                entityOutpPresc.ProvidedIndicator = clsOutpPresc.nProvidedIndicator == null ? null : new decimal?((decimal)(int)clsOutpPresc.nProvidedIndicator);
                entityOutpPresc.Costs = clsOutpPresc.dCost == null ? null : new decimal?((decimal)(double)clsOutpPresc.dCost);
                entityOutpPresc.Charges = clsOutpPresc.dCharges == null ? null : new decimal?((decimal)(double)clsOutpPresc.dCharges);
                entityOutpPresc.ChargeIndicator = clsOutpPresc.nChargeIndicator == null ? null : new decimal?((decimal)(int)clsOutpPresc.nChargeIndicator);
                entityOutpPresc.Dispensary = clsOutpPresc.strDispensary;
                entityOutpPresc.PrescClass = clsOutpPresc.strPrescClass;
                entityOutpPresc.Meno = clsOutpPresc.strMeno;

                // Save followed by Flush issues the insert for this item before the next one is
                // examined.
                this.session.Save(entityOutpPresc);
                this.session.Flush();
            }
            // The count returned is the list's size, which equals the items saved since any
            // failure throws first.
            nRet = clsListOutpPresc.Count;
            return nRet;
        }
        //更新门诊处方
        public int Update(IHDOutpPresc clsOutpPresc)
        {
            int nRet = 0;
            if (clsOutpPresc.strSerialNO == null || clsOutpPresc.strSerialNO == string.Empty)
            {
                throw new CIHDDBInvalidParamExp("clsOutpPresc.strSerialNO");
            }
            if (clsOutpPresc.nItemNO == null)
            {
                throw new CIHDDBInvalidParamExp("clsOutpPresc.nItemNO");
            }

            // A new instance with every field taken from the input is handed to Update, so input
            // fields left null overwrite the stored values with null or, for the item class, an
            // empty string.
            OutpPresc entityOutpPresc = new OutpPresc();
            entityOutpPresc.Id = new OutpPrescId();

            entityOutpPresc.VisitNo = clsOutpPresc.nVisitNO == null ? null : new decimal?((decimal)clsOutpPresc.nVisitNO);
            entityOutpPresc.Id.SerialNo = clsOutpPresc.strSerialNO;
            entityOutpPresc.VisitDate = clsOutpPresc.dtVisitDate;
            entityOutpPresc.PrescNo = clsOutpPresc.nPrescNO == null ? null : new decimal?((decimal)clsOutpPresc.nPrescNO);
            entityOutpPresc.PrescId = clsOutpPresc.strPrescID;
            entityOutpPresc.Id.ItemNo = (decimal)clsOutpPresc.nItemNO;
            entityOutpPresc.ItemClass = clsOutpPresc.eChargeItemClass == null ? string.Empty : ((char)(int)clsOutpPresc.eChargeItemClass).ToString();
            entityOutpPresc.DrugCode = clsOutpPresc.strDrugCode;
            entityOutpPresc.DrugName = clsOutpPresc.strDrugName;
            entityOutpPresc.DrugSpec = clsOutpPresc.strDrugSpec;
            entityOutpPresc.FirmId = clsOutpPresc.strFirmID;
            entityOutpPresc.Units = clsOutpPresc.strUnits;
            entityOutpPresc.Repetition = clsOutpPresc.nRepetition == null ? null : new decimal?((decimal)clsOutpPresc.nRepetition);
            entityOutpPresc.Amount = clsOutpPresc.dAmount == null ? null : new decimal?((decimal)(double)clsOutpPresc.dAmount);
            entityOutpPresc.Dosage = clsOutpPresc.dDosage == null ? null : new decimal?((decimal)(double)clsOutpPresc.dDosage);
            entityOutpPresc.DosageUnits = clsOutpPresc.strDosageUnits;
            entityOutpPresc.Administration = clsOutpPresc.strAdministration;
            entityOutpPresc.Frequency = clsOutpPresc.strFrequency;
            entityOutpPresc.ProvidedIndicator = clsOutpPresc.nProvidedIndicator == null ? null : new decimal?((decimal)(int)clsOutpPresc.nProvidedIndicator);
            entityOutpPresc.Costs = clsOutpPresc.dCost == null ? null : new decimal?((decimal)(double)clsOutpPresc.dCost);
            entityOutpPresc.Charges = clsOutpPresc.dCharges == null ? null : new decimal?((decimal)(double)clsOutpPresc.dCharges);
            entityOutpPresc.ChargeIndicator = clsOutpPresc.nChargeIndicator == null ? null : new decimal?((decimal)(int)clsOutpPresc.nChargeIndicator);
            entityOutpPresc.Dispensary = clsOutpPresc.strDispensary;
            entityOutpPresc.PrescClass = clsOutpPresc.strPrescClass;
            entityOutpPresc.Meno = clsOutpPresc.strMeno;

            // Flush writes the update at once; 1 is returned whenever no exception occurs.
            this.session.Update(entityOutpPresc);
            this.session.Flush();
            nRet = 1;

            return nRet;
        }
        
        //删除门诊处方
        public int Del(string strQry)
        {
            // The statement is native SQL run by ExecuteUpdate, and the returned value is the
            // number of rows it affected.
            int nRetval = this.session.CreateSQLQuery(strQry).ExecuteUpdate();
            this.session.Flush();
            return nRetval;
        }
    }
}
