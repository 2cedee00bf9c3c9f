/*
 * Reports whether an anaesthesia list argument is usable, returning true when it is non-null and
 * false when it is null.
 */
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class AnaesthesiaDictValidate
    {

        //验证集合是否为空
        public bool NullValueOfValidate(IHDAnaesthesiaList clsListAnaesthesia)
        {
            if (clsListAnaesthesia == null)
                return false;
            else
                return true;
        }
    }
}
