/*
 * Checks order costing inputs before use and reports the first problem as a message in errtext.
 * The OrdersCosts overload walks the composite key field by field and stops at the first failure.
 * The two data-model overloads only reject null. Whenever true is returned, errtext has been set
 * to empty.
 */
using System.Text;
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDDoctorOrderPrice
{
    public class OrdersCostsValidate : BaseValidate
    {
        /// <summary>
        /// 对实体类中字段的非唯一性，非空性验证
        /// </summary>
        /// <param name="entity">医嘱计价（异构）</param>
        /// <param name="errtext">验证失败返回的错误信息</param>
        /// <returns></returns>
        public bool CompleteOfValidate(OrdersCosts entity, ref string errtext)
        {
            bool isSuccess = true;
            StringBuilder messages = new StringBuilder();

            // Checks run in a fixed order and return at the first failure, so errtext names only
            // one problem. A null Id is caught before any key field is read.
            if (entity == null)
            {
                errtext = "医嘱计价信息无效";
                return false;
            }
            if (entity.Id == null)
            {
                errtext = "病人信息无效";
                return false;
            }
            if (string.IsNullOrEmpty(entity.Id.PatientId))
            {
                errtext = "病人ID无效";
                return false;
            }
            // A zero order number counts as missing, and the visit and item number checks below
            // treat zero the same way.
            if (entity.Id.OrderNo == 0)
            {
                errtext = "医嘱序号无效";
                return false;
            }
            // OrderSubNo is nullable: null passes and only an explicit 0 is rejected, so 0 fails
            // while null or 1 passes.
            if (entity.OrderSubNo == 0 && entity.OrderSubNo != null)
            {
                errtext = "医嘱子序号无效";
                return false;
            }
            if (entity.Id.VisitId == 0)
            {
                errtext = "病人住院号无效";
                return false;
            }
            if (entity.Id.ItemNo == 0)
            {
                errtext = "计价项目序号无效";
                return false;
            }
            // Reaching this point means every check passed, so errtext is cleared for the caller.
            errtext = isSuccess ? "" : messages.ToString();
            return isSuccess;
        }

        /// <summary>
        /// 对实体类中字段的非唯一性，非空性验证
        /// </summary>
        /// <param name="clsOrderCost">医嘱计价（异构）</param>
        /// <param name="errtext">验证失败返回的错误信息</param>
        /// <returns></returns>
        public bool CompleteOfValidate(EMRS.DataModel.IHDOrderCost clsOrderCost, ref string errtext)
        {
            bool isSuccess = true;
            StringBuilder messages = new StringBuilder();

            // A null object is the only failure; any non-null order cost passes.
            if (clsOrderCost == null)
            {
                errtext = "医嘱计价信息无效";
                return false;
            }

            errtext = isSuccess ? "" : messages.ToString();
            return isSuccess;
        }

        /// <summary>
        /// 对实体类中字段的非唯一性，非空性验证
        /// </summary>
        /// <param name="clsOrderCostQry">医嘱计价（异构）</param>
        /// <param name="errtext">验证失败返回的错误信息</param>
        /// <returns></returns>
        public bool CompleteOfValidate(EMRS.DataModel.IHDOrderCostQry clsOrderCostQry, ref string errtext)
        {
            bool isSuccess = true;
            StringBuilder messages = new StringBuilder();

            // A null query object is the only input rejected here.
            if (clsOrderCostQry == null)
            {
                errtext = "传入参数无效";
                return false;
            }

            errtext = isSuccess ? "" : messages.ToString();
            return isSuccess;
        }
    }
}
