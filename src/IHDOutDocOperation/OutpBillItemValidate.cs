/*
 * Validator with no members of its own; behaviour comes from BaseValidate.
 */
namespace DataDeal.IHDOutDocOperation
{
    public class OutpBillItemValidate : BaseValidate
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OutpBillItemValidate()
        {
            
        }
    }
}
