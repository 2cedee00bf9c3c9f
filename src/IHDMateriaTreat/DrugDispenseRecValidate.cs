/*
 * Checks a drug dispensing record before it is stored and reports every missing required field in
 * one string. The required fields are the record itself, patient ID, order number, visit ID, order
 * sub-number and dispensing time. An empty result means the record passed.
 */
using System;
using System.Linq;
using System.Text;
using EMRS.DataModel; 

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 类名：临床药品明细数据验证类。
    /// 功能：临床药品明细入库有效性验证
    /// </summary>
    internal class DrugDispenseRecValidate
    {

        #region Drug数据有效性验证

        /// <summary>
        /// 临床药品明细入库有效性验证
        /// </summary>
        /// <param name="clsDrugDispenseRec"></param>
        /// <returns></returns>
        public string InsertDrugDispenseRecValidate(IHDDrugDispenseRec clsDrugDispenseRec)
        {

            StringBuilder strInValidParams = new StringBuilder();

            // A null record stops the checks here, so the result is just "clsDrugDispenseRec;" and
            // no field is dereferenced.
            if (clsDrugDispenseRec == null)
            {
                strInValidParams.Append("clsDrugDispenseRec;");
                return strInValidParams.ToString();
            }
            if (String.IsNullOrEmpty(clsDrugDispenseRec.strPatientId))
            {
                strInValidParams.Append("clsDrugDispenseRec.strPatientId;");
            }

            if (clsDrugDispenseRec.nOrderNo == null)
            {
                strInValidParams.Append("clsDrugDispenseRec.nOrderNo;");
            }
            if (clsDrugDispenseRec.nVisitID == null)
            {
                strInValidParams.Append("clsDrugDispenseRec.nVisitID;");
            }
            if (clsDrugDispenseRec.nOrderSubNo == null)
            {
                strInValidParams.Append("clsDrugDispenseRec.nOrderSubNo;");
            }
            if (clsDrugDispenseRec.dtDispensaryDatetime == null)
            {
                strInValidParams.Append("clsDrugDispenseRec.dtDispensaryDatetime;");
            }
            // Names are appended in check order, each ending in a semicolon. A record missing only
            // patient ID and visit ID yields
            // "clsDrugDispenseRec.strPatientId;clsDrugDispenseRec.nVisitID;".
            return strInValidParams.ToString();

        }
        #endregion
    }
}
