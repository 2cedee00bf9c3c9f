/*
 * Looks up a drug's units, dose units and dose per unit by joining DrugDict with DrugPriceList,
 * and with DrugStock in the list form. The HQL is built from a template by IHDFormatSQL and run by
 * IHDDosageInfoListDAO. Both overloads validate their input first and read rows as object arrays.
 * Any exception, including the validation one, is logged and rethrown as CIHDDBException. The list
 * overload returns one IHDDosageInfo per distinct row for a storage, and the scalar overload
 * resolves a drug spec plus firm id key into ref outputs.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDMateriaTreat
{
    public class IHDDosageInfoListRules:CIHDDBBase
    {
        /// <summary>
        /// The DAO is bound to the constructor's session for the life of this object.
        /// </summary>
        private IIHDDosageInfoListDAO idao;
        private IHDDosageInfoListValidate vaildate;

        public IHDDosageInfoListRules(ISession session)
        {
            vaildate = new IHDDosageInfoListValidate();
            idao = new IHDDosageInfoListDAO(session);
        }
        /// <summary>
        /// 取得药品剂量单位容量的值
        /// </summary>
        /// <param name="strDrugCode"></param>
        /// <param name="strStorageCode"></param>
        /// <param name="clsListDosageInfo"></param>
        /// <returns></returns>
        public int GetDrugDictByDrugCodeAndFirmID(string strDrugCode, string strStorageCode, ref IHDDosageInfoList clsListDosageInfo)
        {
            int result = 0;
            try
            {
                // A non-empty message from the validator means invalid input. The exception thrown
                // next is caught by the catch below, so callers receive it wrapped in
                // CIHDDBException.
                string strValidate = vaildate.GetDrugDictByDrugCodeAndFirmIDValidate(strDrugCode, strStorageCode, clsListDosageInfo);
                if (!string.IsNullOrEmpty(strValidate))
                {
                    throw new CIHDDBInvalidParamExp(strValidate);
                }
                string hql = "SELECT distinct {0},{1},{2},{3},{4} FROM {5},{6},{7} WHERE {8}={9} and {10}={11} and {12}||{13}={14}||{15} and {16} =? AND {17}=?";
                // Reading the array by position against the placeholders, the query joins the
                // three tables on drug code and matches the DrugDict spec plus price list firm key
                // to the stock's spec plus firm. The two ? markers bind to drug code and storage
                // code.
                hql =IHDFormatSQL.FormatSQL (hql,new string[] { "x.Units", "x.DoseUnits", "x.DosePerUnit", "z.Id.DrugSpec","z.Id.FirmId", "DrugDict x", "DrugPriceList y", 
                                            "DrugStock z", "x.Id.DrugCode", "y.Id.DrugCode","z.Id.DrugCode","y.Id.DrugCode", "x.Id.DrugSpec", "y.Id.FirmId",
                                            "z.Id.DrugSpec", "z.Id.FirmId", "y.Id.DrugCode", "z.Id.Storage" });
                clsListDosageInfo.Clear();
                System.Collections.IList objTemp = idao.GetDrugDictByDrugCodeAndStorageCode(hql.ToString(),strDrugCode, strStorageCode);
                System.Collections.IEnumerator item = objTemp.GetEnumerator();
                while ((item.MoveNext()))
                {
                    Object[] value = (Object[])(item.Current);
                    IHDDosageInfo resultOrder = new IHDDosageInfo();
                    // ToString is called directly on units, dose units, spec and firm id, so those
                    // columns must be non-null for a row to be read.
                    resultOrder.strUnits = value[0].ToString();
                    resultOrder.strDosageUnits = value[1].ToString();
                    resultOrder.dDosePerUnits = DataTransactionMethod.GetDoubleValue(value[2]);
                    // Spec and firm id are joined with no separator; for example, "10mg" + "F01"
                    // gives "10mgF01", the same form the other overload takes as
                    // strDrugSpecAndFirmID.
                    resultOrder.strChargeItemSpec = value[3].ToString()+value[4].ToString();
                    clsListDosageInfo.Add(resultOrder);
                } 
                // Returns the number of entries added, which is 0 when no row matches.
                result = clsListDosageInfo.Count;

            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); // 整个流程认为是失败
            }

            return result;
        }

        public int GetDrugDictByDrugCodeAndFirmID(string strDrugCode, string strDrugSpecAndFirmID, ref string strUnits, ref string strDoseUnits, ref double? dDosePerUnits)
        {
            int result = 0;
            try
            {
                string strValidate = vaildate.GetDrugDictByDrugCodeAndFirmIDValidate(strDrugCode, strDrugSpecAndFirmID);
                if (!string.IsNullOrEmpty(strValidate))
                {
                    throw new CIHDDBInvalidParamExp(strValidate);
                }
                string hql = "SELECT distinct {0},{1},{2} FROM {3},{4} WHERE {5}={6} and {7} =? AND {8}||{9} =?";
                // Here the first ? binds to the drug code, and the second to the concatenated key,
                // which is matched against the DrugDict spec followed by the DrugPriceList firm
                // id.
                hql = IHDFormatSQL.FormatSQL(hql, new string[] { "m.Units", "m.DoseUnits", "m.DosePerUnit",  "DrugDict m", "DrugPriceList n",
                    "m.Id.DrugCode", "n.Id.DrugCode", "n.Id.DrugCode", "m.Id.DrugSpec", "n.Id.FirmId" });
                System.Collections.IList objTemp = idao.GetDrugDictByDrugCodeAndFirmID(hql.ToString(), strDrugCode, strDrugSpecAndFirmID);
                System.Collections.IEnumerator item = objTemp.GetEnumerator();
                // Each row overwrites the ref outputs, so the last row wins when several distinct
                // rows match. When none match, the outputs keep their incoming values and 0 is
                // returned.
                while ((item.MoveNext()))
                {
                    Object[] value = (Object[])(item.Current);
                    strUnits = DataTransactionMethod.GetStrValue(value[0]);
                    strDoseUnits = DataTransactionMethod.GetStrValue(value[1]);
                    dDosePerUnits = DataTransactionMethod.GetDoubleValue(value[2]); 
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex); // 整个流程认为是失败
            }

            return result;
        }
    }
}
