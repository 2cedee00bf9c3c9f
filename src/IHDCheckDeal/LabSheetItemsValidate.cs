/*
 * Validates a LabSheetItems entity. CompleteOfValidate rejects only null and sets an error message
 * for it. Any non-null entity returns true with errtext cleared, since the builder never receives
 * text. UniqueOfValidate throws on every call.
 */
using System;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    public class LabSheetItemsValidate : BaseValidate
    {
           /// <summary>
        /// 完整验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(LabSheetItems toxiPropertyDict, ref string errtext)
        {
            bool result = true;
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            

            //判断信息是否为空
            if (toxiPropertyDict == null)
            {
                errtext = "检验项目信息无效";
                return false;
            }


            errtext = result ? "" : stb.ToString();
            return result;
        }

        /// <summary>
        /// 唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(LabSheetItems toxiPropertyDict, ref string errtext)
        {
            throw new Exception("");
        }
    }
}
