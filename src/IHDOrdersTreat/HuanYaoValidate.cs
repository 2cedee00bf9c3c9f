/*
 * Checks HuanyaoRec input. The string overload only rejects null. The record overload rejects, in
 * this order, a null record, an empty patient ID and a visit ID of zero, reporting only the first
 * failure through errtext.
 */
using System.Text;
using ModelMapping;

namespace DataDeal.IHDOrdersTreat
{
    /// <summary>
    /// 换药记录数据校验类
    /// </summary>
    class HuanYaoValidate
    {
        /// <summary>
        /// 录入换药记录时对输入参数进行数据完整性检查
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(string toxiPropertyDict)
        {
            bool flag = true;
            if (toxiPropertyDict == null)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// 检查换药记录数据完整性
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(HuanyaoRec toxiPropertyDict, ref string errtext)
        {

            int validatenum = 0;
            bool flag = true;

            StringBuilder errinfo = new StringBuilder();
            /*
            建立数据完整性校验
            */
            if (toxiPropertyDict == null)
            {
                errtext = "医嘱信息无效";
                return false;
            }
            else if (string.IsNullOrEmpty(toxiPropertyDict.Id.PatientId))
            {
                errtext = "PatientId无效";
                return false;
            }
            else if (toxiPropertyDict.Id.VisitId == 0)
            {
                errtext = "VisitId无效";
                return false;
            }

            // flag is never changed from true, so on success errtext is always set to an empty
            // string.
            errtext = flag == true ? "" : errinfo.ToString();
            return flag;
        }
    }
}
