/*
 * Runs an HQL query for DrugInfo entities and copies the text fields of each row into a
 * drug-information object the caller supplies. Each value goes through
 * DataTransactionMethod.GetStrValue before it is assigned. The NHibernate session comes from the
 * constructor.
 */
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using System;
using System.Collections.Generic;
namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// Desc:药品DAO
    /// </summary>
    class DrugInfoDAO : BaseDAO,IDrugInfoDAO
    {
        public DrugInfoDAO(ISession session) : base(session) { }
        public int GetDrugInfo(string strHql, ref IHDDrugInfo clsDrugInfo)
        {
            int result = 0;
            // The query must return DrugInfo entities, because the results are read with
            // List<DrugInfo>().
            IQuery query = session.CreateQuery(strHql);
            IList<DrugInfo> entityList = query.List<DrugInfo>();
            // Each row overwrites the same clsDrugInfo, so when several rows match, the last one's
            // values remain. clsDrugInfo has to be non-null whenever at least one row comes back.
            foreach (DrugInfo info in entityList)
            {
                clsDrugInfo.strDrugCode = DataTransactionMethod.GetStrValue(info.DrugCode);
                clsDrugInfo.strDrugName = DataTransactionMethod.GetStrValue(info.DrugName);
                clsDrugInfo.strDrugEName = DataTransactionMethod.GetStrValue(info.DrugEName);
                clsDrugInfo.strAction = DataTransactionMethod.GetStrValue(info.Action);
                clsDrugInfo.strIndication = DataTransactionMethod.GetStrValue(info.Indication);
                clsDrugInfo.strDosage = DataTransactionMethod.GetStrValue(info.Dosage);
                clsDrugInfo.strForm = DataTransactionMethod.GetStrValue(info.Form);
                clsDrugInfo.strPharmacokinetics = DataTransactionMethod.GetStrValue(info.Pharmacokinetics);
                clsDrugInfo.strAdverseReaction = DataTransactionMethod.GetStrValue(info.AdverseReaction);
                clsDrugInfo.strAttention = DataTransactionMethod.GetStrValue(info.Attention);
                clsDrugInfo.strContraindication = DataTransactionMethod.GetStrValue(info.Contraindication);
                // The result is 1 if any row was copied and 0 if none matched; in the second case
                // clsDrugInfo is left as it was.
                result = 1;

            }
            return result;
        }
    }
}
