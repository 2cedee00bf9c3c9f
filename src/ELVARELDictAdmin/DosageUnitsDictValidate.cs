using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 药剂量单位字典有效性检查的类
    /// </summary>
    public class DosageUnitsDictValidate
    {
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary>
        /// <param name="clsListDosageUnit">药剂量单位的列表</param>
        /// <returns>逻辑有效：true；逻辑无效：false</returns>
        public bool NullValueOfValidate(IHDDosageUnitList clsListDosageUnit)
        {
            // An empty list passes. Only a null reference is rejected.
            if (null == clsListDosageUnit) 
                return false;
            return true; 
        }
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary>
        /// <param name="clsDosageUnit">药剂量单位</param>
        /// <returns>逻辑有效：true；逻辑无效：false</returns>
        public bool NullValueOfValidate(IHDDosageUnit clsDosageUnit)
        {
            // Same rule for a single unit: its fields are not inspected here.
            if (null == clsDosageUnit)
                return false;
            return true;
        }
    }//public class DosageUnitsDictValidate
}
