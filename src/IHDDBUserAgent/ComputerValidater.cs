/*
 * Checks computer entities before they are written and checks query conditions before a lookup.
 */
using System.Collections.Generic;
using System.Text;
using ModelMapping;
namespace DataDeal.IHDDBUserAgent
{
    public class ComputerValidater:IComputerValidater
    {
        #region IComputerValidater 成员
        /// <summary>
        /// 用于实体添加，或实体修改验证
        /// </summary>
        /// <param name="source">能否给实体的值</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>是否可以给实体赋值</returns>
        public bool ValidateOfComplete(Computer source, ref string errtext)
        {
            // The builder is never written to, so every call returns true and sets errtext to an
            // empty string, whatever source holds.
            bool result = true;
            System.Text.StringBuilder log = new System.Text.StringBuilder();
            errtext = result ? "" : log.ToString();
            return result;
        }
        /// <summary>
        /// 用于查询操作
        /// </summary>
        /// <param name="queryInfo">为谓词已规定的查询条件以及值，用于查找某个实体对象</param>
        /// <param name="errtext">错误信息</param>
        /// <returns>是否可以查出某个实体</returns>
        public bool ValidateOfGetComputerID(Dictionary<string, object> queryInfo, ref string errtext)
        {
            // Only a null dictionary is rejected; an empty one passes, and errtext is left
            // unchanged on success.
            if (queryInfo == null)
            {
                errtext = "查询计算机条件无效";
                return false;
            }
            return true;
        }
        #endregion
    }
}
