/*
 * Serves dosage-unit dictionary lookups: the full list projected to three columns, a single unit
 * found by its name, and all units loaded as whole entities. Each method checks its ref argument
 * through the validator from SetValidate, outside the try block, so SetValidate must be called
 * first. Database failures are logged and wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// Desc:剂量单位字典表的业务逻辑实现类
    /// </summary>
   public  class DosageUnitsDictRules : CIHDDBBase, IValidatenable<DosageUnitsDictValidate>
    {
        private DosageUnitsDictDAO classDictDAO;
        private DosageUnitsDictValidate classDictValidate;
        public DosageUnitsDictRules(DosageUnitsDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(DosageUnitsDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得剂量单位字典列表
        /// </summary>
        /// <param name="clsListDosageUnit">剂量单位字典</param>
        /// <returns>操作成功或不成功</returns>
        public int GetDosageUnitList(ref IHDDosageUnitList clsListDosageUnit)
        {
            int result = 0;

            if (!classDictValidate.NullValueOfValidate(clsListDosageUnit))
            {
                throw new CIHDDBInvalidParamExp("clsListDosageUnit");
            }
            // This is a three-column projection ordered by SerialNo. The DAO's Load overload for
            // IHDDosageUnitList has to read the columns in this order.
            string strHql = "select table.SerialNo,table.InputCode,table.DosageUnits from DosageUnitsDict table order by table.SerialNo";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListDosageUnit);
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }
            return result;
        }
       /// <summary>
       /// 根据剂量单位获得剂量单位字典
       /// </summary>
       /// <param name="strDosageUnits">剂量单位</param>
       /// <param name="clsDosageUnit">剂量单位字典</param>
       /// <returns>操作成功或不成功</returns>
        public int GetDosageUnit(string strDosageUnits,ref IHDDosageUnit clsDosageUnit)
        {
            int result = 0;

            // Only the output object is checked here; the unit name itself is allowed to be null.
            if (!classDictValidate.NullValueOfValidate(clsDosageUnit))
            {
                throw new CIHDDBInvalidParamExp("clsDosageUnit");
            }
            // The DAO reads serial number, conversion ratio, input code, base unit and unit name.
            string strHql = string.Format("select table.SerialNo,table.ConversionRatio,table.InputCode,table.BaseUnits,table.DosageUnits from {0} where {1}= '{2}'", "DosageUnitsDict table", "table.DosageUnits",
                strDosageUnits == null ? null : strDosageUnits.Replace("'", "''"));
            // When strDosageUnits is null, string.Format renders the null argument as an empty
            // string, so the filter becomes table.DosageUnits = '' instead of raising an error.
            try
            {
                result = classDictDAO.Load(strHql, ref clsDosageUnit);
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }
            return result;
        }

        /// <summary>
        /// 从字典表中获得所有剂量单位
        /// </summary>
        /// <param name="clsListDosageUnit">剂量单位列表</param>
        /// <returns></returns>
       public int GetDosageUnit(ref EMRS.DataModel.IHDDosageUnitList clsListDosageUnit)
       {
           int result = 0;

           if (!classDictValidate.NullValueOfValidate(clsListDosageUnit))
           {
               throw new CIHDDBInvalidParamExp("clsListDosageUnit");
           }

           // This selects whole DosageUnitsDict entities, not a projection, so it is paired with
           // the DAO's GetDosageUnit method instead of Load.
           string strHql = "from DosageUnitsDict table";
           try
           {
               result = classDictDAO.GetDosageUnit(strHql, ref clsListDosageUnit);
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
