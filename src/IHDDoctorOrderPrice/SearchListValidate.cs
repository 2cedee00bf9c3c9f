/*
 * Checks pricing-item search inputs. Each overload returns false at the first input that the
 * inherited NullValueOfValidate flags, with a fixed message in errtext. Otherwise it returns true
 * and leaves errtext as the caller passed it.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDDoctorOrderPrice
{
    public class SearchListValidate : BaseValidate
    {
        public bool CompleteOfValidate(string strItemName, ref string errtext)
        {
            StringBuilder errorText = new StringBuilder();
            if (NullValueOfValidate(strItemName))
            {
                errtext = "计价项目名称无效";
                return false;
            }
            return true;
        }
        /// <summary>
        /// The item name is checked before the storage unit, so when both fail only the name's
        /// message is reported.
        /// </summary>
        public bool CompleteOfValidate(string strItemName, string strStorage, ref string errtext)
        {
            StringBuilder errorText = new StringBuilder();
            if (NullValueOfValidate(strItemName))
            {
                errtext = "计价项目名称无效";
                return false;
            }
            else if (NullValueOfValidate(strStorage))
            {
                errtext = "库存管理单位无效";
                return false;
            }
            return true;
        }
    }
}
