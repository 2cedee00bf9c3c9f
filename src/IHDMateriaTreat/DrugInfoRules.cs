/*
 * Validates a drug code, builds a DrugInfo query from it and loads the matching record through the
 * drug DAO created in the constructor. Validation failures and data-access errors are both logged
 * and rethrown wrapped in CIHDDBException.
 */
using System;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDMateriaTreat
{
	/// <summary>
	/// 药品信息类
	/// </summary>
	public class DrugInfoRules : CIHDDBBase
	{
        private IDrugInfoDAO idao;
    	private DrugInfoValidate vaildate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">数据库连接</param>
        public DrugInfoRules(ISession session)
        {
            vaildate = new DrugInfoValidate();
            this.idao = new DrugInfoDAO(session);
        }

        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="strDrugCode">药品代码</param>
        /// <param name="clsDrugInfo">药品信息</param>
        /// <returns>1-获取成功；0-获取失败</returns>
        public int GetDrugInfo(string strDrugCode, ref IHDDrugInfo clsDrugInfo)
        {
            int nRe = 0;
            try
            {
                // A non-empty message from the validator means the input was rejected. It is
                // raised as CIHDDBInvalidParamExp and then rewrapped by the catch below.
                string strResult = this.vaildate.GetDrugInfoValidate(strDrugCode, clsDrugInfo);
                if (!string.IsNullOrEmpty(strResult))
                {
                    throw new CIHDDBInvalidParamExp(strResult);
                }

                // Single quotes in the code are doubled so the value stays inside the quoted
                // literal, and a null code becomes an empty literal.
                string strHql = "from DrugInfo where DrugCode = '" + (strDrugCode ?? string.Empty).Replace("'", "''") + "'";
                nRe = this.idao.GetDrugInfo(strHql, ref clsDrugInfo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRe;
        }
    }
}
