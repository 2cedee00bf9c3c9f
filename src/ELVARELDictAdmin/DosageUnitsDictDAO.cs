/*
 * Turns HQL results for dosage units into EMRS data-model objects, in three shapes: a list built
 * from projected rows, a single object filled from projected rows, and a list built from mapped
 * DosageUnitsDict entities. Each method runs the caller's HQL on the session held by the base DAO.
 * Each method depends on the column order or entity type that the HQL yields. The list variants
 * empty the target first and return how many items they added.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 剂量单位DAO
    /// </summary>
    public class DosageUnitsDictDAO : BaseDAO, IDosageUnitsDict<DosageUnitsDict>
    {
        public DosageUnitsDictDAO(ISession session)
            : base(session)
        { }
        /// <summary>
        /// 获取剂量单位
        /// </summary>
        /// <param name="strHql">剂量单位HQL</param>
        /// <param name="clsListDosageUnit">剂量单位</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDDosageUnitList clsListDosageUnit)
        {
            int nRecords = 0;
            // Each row must be a projection of three columns in this order: serial number, input
            // code, dosage-unit name, as in "select SerialNo, InputCode, DosageUnits from ...". A
            // query for whole entities would fail the IList cast in the loop.
            IList dosageunitlist = session.CreateQuery(strHql).List();
            // The list is cleared before the null check, so the caller's list is emptied even when
            // nothing comes back.
            clsListDosageUnit.Clear();
            if (dosageunitlist == null)
                return nRecords;
            foreach (IList dosageunititem in dosageunitlist)
            {
                EMRS.DataModel.IHDDosageUnit clsDosageUnit = new EMRS.DataModel.IHDDosageUnit();
                clsDosageUnit.nSerialNO = DataTransactionMethod.GetIntValue(dosageunititem[0]);
                clsDosageUnit.strInputCode = DataTransactionMethod.GetStrValue(dosageunititem[1]);
                clsDosageUnit.strDosageUnits = DataTransactionMethod.GetStrValue(dosageunititem[2]);
                clsListDosageUnit.Add(clsDosageUnit);
            }
            // The result is the number of rows added, so 0 means the query matched nothing.
            nRecords = clsListDosageUnit.Count;
            return nRecords;
        }
        /// <summary>
        /// 获取剂量单位
        /// </summary>
        /// <param name="strHql">剂量单位HQL</param>
        /// <param name="clsDosageUnit">剂量单位</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDDosageUnit clsDosageUnit)
        {
            int nRecords = 0;
            // Here each row must carry five columns: serial number, conversion ratio, input code,
            // base unit and dosage-unit name.
            IList dosageunitlist = session.CreateQuery(strHql).List();
            if (dosageunitlist == null)
                return nRecords;
            // Every row writes into the same object, so when several rows match, the last one's
            // values remain.
            foreach (IList dosageunititem in dosageunitlist)
            {
                clsDosageUnit.nSerialNO = DataTransactionMethod.GetIntValue(dosageunititem[0]);
                clsDosageUnit.decConversionRatio = DataTransactionMethod.GetDecimalValue(dosageunititem[1]);
                clsDosageUnit.strInputCode = DataTransactionMethod.GetStrValue(dosageunititem[2]);
                clsDosageUnit.strbaseUnit = DataTransactionMethod.GetStrValue(dosageunititem[3]);
                clsDosageUnit.strDosageUnits = DataTransactionMethod.GetStrValue(dosageunititem[4]);
            }
            // 1 is returned as soon as the result list is not null. This includes an empty result,
            // where the object is left as it came in.
            nRecords = 1;
            return nRecords;
        }

        /// <summary>
        /// 获取剂量单位信息
        /// </summary>
        /// <param name="strHql">strHql</param>
        /// <param name="clsListDosageUnit">剂量单位信息</param>
        /// <returns>执行成功返回大于0的数，失败返回0。</returns>
        public int GetDosageUnit(string strHql, 
            ref EMRS.DataModel.IHDDosageUnitList clsListDosageUnit)
        {
            int nRecord = 0;
            // This query must return whole DosageUnitsDict entities, not projected columns,
            // because the loop casts each row to that type.
            IList dosageunitlist = session.CreateQuery(strHql).List();
            clsListDosageUnit.Clear();
            if (dosageunitlist == null)
                return nRecord;
            foreach (DosageUnitsDict dosageunit in dosageunitlist)
            {
                EMRS.DataModel.IHDDosageUnit clsDosageUnit = new EMRS.DataModel.IHDDosageUnit();
                decimal? decTmpVal;
                //剂量单位序号
                if (dosageunit.SerialNo == null)
                    decTmpVal = null;
                else
                    decTmpVal = dosageunit.SerialNo;
                clsDosageUnit.nSerialNO = DataTransactionMethod.GetIntValue(decTmpVal);
                //转换系数                
                if (dosageunit.ConversionRatio == null)
                    decTmpVal = null;
                else
                    decTmpVal = dosageunit.ConversionRatio;
                clsDosageUnit.decConversionRatio =
                    DataTransactionMethod.GetDecimalValue(decTmpVal);

                //输入码
                if (dosageunit.InputCode == null)
                    clsDosageUnit.strInputCode = null;
                else
                    clsDosageUnit.strInputCode = dosageunit.InputCode;
                //基本单位
                if (dosageunit.BaseUnits == null)
                    clsDosageUnit.strbaseUnit = null;
                else
                    clsDosageUnit.strbaseUnit = dosageunit.BaseUnits;
                //剂量单位名称
                if (dosageunit.DosageUnits == null)
                    clsDosageUnit.strDosageUnits = null;
                else
                    clsDosageUnit.strDosageUnits = dosageunit.DosageUnits;

                clsListDosageUnit.Add(clsDosageUnit);
            }
            // Count of entities converted; 0 for an empty result.
            nRecord = clsListDosageUnit.Count;
            return nRecord;
        }
    }
}
