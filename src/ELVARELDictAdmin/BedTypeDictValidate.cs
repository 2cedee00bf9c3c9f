using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 床位类型字典有效性检查的类
    /// </summary>
    public class BedTypeDictValidate
    {
        /// <summary>
        /// 检查逻辑是否输入完整
        /// </summary>
        /// <param name="clsListBedType">床位类型的列表</param>
        /// <returns>逻辑有效：true；逻辑无效：false</returns>
        public bool NullValueOfValidate(IHDBedTypeList clsListBedType)
        {
            // Only a null reference is rejected. An empty list counts as valid.
            if (null == clsListBedType)
                return false;
            return true;
        }
    }//public class BedTypeDictValidate
}
