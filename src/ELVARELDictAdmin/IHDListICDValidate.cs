/*
 * Four validator classes each expose NullValueOfValidate for one list type: IHDICDList,
 * IHDPatClassList, IHDRankInfoList and IHDDrugAdminList. Each method returns false when its
 * argument is null and true otherwise, so a true result only means the list exists. None of them
 * looks inside the list, and the classes hold no state.
 */
using System;
using EMRS.DataModel;


namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// ICD列表的参数检查句柄
    /// </summary>
    public class IHDListICDValidate
    {
        #region for Validate
        public Boolean NullValueOfValidate(IHDICDList clsListICD)
        {
            if (clsListICD == null)
                return false;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// 病人类型列表的参数检查句柄
    /// </summary>
    public class PatientClassDictValidate
    {
        #region for Validate
        public Boolean NullValueOfValidate(IHDPatClassList clsListPatClass)
        {
            if (clsListPatClass == null)
                return false;
            return true;
        }
        #endregion
    }
    public class NurseRankDictValidate
    {
        #region for Validate
        public Boolean NullValueOfValidate(IHDRankInfoList clsListRankInfo)
        {
            if (clsListRankInfo == null)
                return false;
            return true;
        }
        #endregion
    }

    public class AdministrationDictValidate
    {
        #region for Validate
        public Boolean NullValueOfValidate(IHDDrugAdminList clsListDrugAdmin)
        {
            if (clsListDrugAdmin == null)
                return false;
            return true;
        }
        #endregion
    }
}
