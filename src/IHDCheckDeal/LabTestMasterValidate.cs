/*
 * Checks a LabTestMaster before add or update, and rejects only a null value.
 */
using System;
using System.Text;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    public class LabTestMasterValidate : BaseValidate
    {
        /// <summary>
        /// 添加。更新时的完整性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool CompleteOfValidate(LabTestMaster toxiPropertyDict, ref string errtext)
        {
            bool ret = true;
            StringBuilder msg = new StringBuilder();

            // A null value fails with a fixed message in errtext. No field of a non-null one is
            // examined.
            if (toxiPropertyDict == null)
            {
                errtext = "病人感兴趣检验项目信息无效";
                return false;
            }

            // ret is still true here, so success always leaves errtext empty and msg goes unused.
            errtext = ret ? "" : msg.ToString();

            return ret;
        }

        /// <summary>
        /// 删除，更新？添加时的唯一性验证
        /// </summary>
        /// <param name="toxiPropertyDict"></param>
        /// <param name="errtext"></param>
        /// <returns></returns>
        public bool UniqueOfValidate(LabTestMaster toxiPropertyDict, ref string errtext)
        {
            // Throws for every input, so callers get an exception rather than a bool.
            throw new Exception("");
        }
    }
}
