/*
 * Three NullValueOfValidate overloads check drug storage arguments and return true when they are
 * usable. A single record or a list passes when it is non-null, and a storage code passes only
 * when it is neither null nor empty.
 */
using EMRS.DataModel;
using System.Windows.Forms;

namespace DataDeal.ELVARELDictAdmin
{
    public class DrugStorageDeptValidate
    {
        //验证对象是否为空
        public bool NullValueOfValidate(IHDDrugStorage clsDrugStorageDept)
        {
            if (clsDrugStorageDept == null)
                return false;
            else
                return true;
        }

        //验证键值对象是否为空
        public bool NullValueOfValidate(string strStorageCode)
        {
            if (string.IsNullOrEmpty(strStorageCode))
                return false;
            else
                return true;
        }

        //验证集合是否为空
        public bool NullValueOfValidate(IHDDrugStorageDeptList clsListDrugStorageDept)
        {
            if (clsListDrugStorageDept == null)
                return false;
            else
                return true;
        }
    }
}
