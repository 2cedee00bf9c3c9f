/*
 * Checks an operation application before a schedule lookup: it returns an empty string when the
 * object is present, or "clsOperationApply;" when it is null.
 */
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDOperationTreat
{
    public class IHDOperationApplyValidate
    {
        /// <summary>
        /// 获取OperationSchedule 表中一个PatientID的所有病人手术资料校验的数据
        /// </summary>
        /// <param name="clsOperationApply"></param>
        /// <returns></returns>
        public string GetOperationScheduleValidate(IHDOperationApply clsOperationApply)
        {
            StringBuilder stbReturn = new StringBuilder();

            if ((null == clsOperationApply))
                stbReturn.Append("clsOperationApply;");
            return stbReturn.ToString();
        }
        
    }
}
