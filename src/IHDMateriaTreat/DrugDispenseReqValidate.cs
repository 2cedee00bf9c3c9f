/*
 * Checks the ward code passed to the drug dispensing insert, delete and count operations. Each
 * method returns an empty string when the code is present and otherwise "strWardCode;", so callers
 * treat any non-empty result as a failure message.
 */
using System.Linq;
using System.Text;
using EMRS.DataModel;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 药品发放参数验证类
    /// </summary>
    class DrugDispenseReqValidate
    {

        /// <summary>
        /// 插入药品发放参数验证
        /// </summary>
        /// <param name="strWardCode">病区编号</param>
        /// <returns>验证信息</returns>
        internal string InsertDrugDispenseValidate(string strWardCode)
        {
            // The builder collects failing parameter names; with one check the result is either
            // empty or exactly "strWardCode;".
            StringBuilder stb = new StringBuilder();

            if (string.IsNullOrEmpty(strWardCode))
            {
                stb.Append("strWardCode;");
            }

            return stb.ToString();
        }

        /// <summary>
        /// 删除药品发放参数验证
        /// </summary>
        /// <param name="strWardCode">病区编号</param>
        /// <returns>验证信息</returns>
        internal string DeleteDrugDispenseValidate(string strWardCode)
        {
            StringBuilder stb = new StringBuilder();

            // Null and empty are rejected alike, but a code made only of spaces passes.
            if (string.IsNullOrEmpty(strWardCode))
            {
                stb.Append("strWardCode;");
            }

            return stb.ToString();
        }


        /// <summary>
        /// 药品发放数量的数据验证
        /// </summary>
        /// <param name="strWardCode">病区编号</param>
        /// <returns>验证信息</returns>
        internal string GetDrugDispenseCountValidate(string strWardCode)
        {
            StringBuilder stb = new StringBuilder();

            if (string.IsNullOrEmpty(strWardCode))
            {
                stb.Append("strWardCode;");
            }

            return stb.ToString();
        }

    }
}
