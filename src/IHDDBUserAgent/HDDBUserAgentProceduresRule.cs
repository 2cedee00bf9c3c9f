/*
 * Forwards three calls to IHDDBUserAgentProceduresDAO: ProcessActIndexTempOrder, a client ID
 * update, and setting an application context from a filter and a secret level.
 * ProcessActIndexTempOrder and SetMyAppContext log failures and rethrow them as CIHDDBException,
 * while ChangeClientId has no such wrapping.
 */
using System;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDDBUserAgent
{
	/// <summary>
	/// instruction：中间层 
	/// </summary>
	public class HDDBUserAgentProceduresRule:CIHDDBBase,IHDDBUserAgentProceduresRule

	{
		#region 声明 dao
		private IHDDBUserAgentProceduresDAO _dao =null;

		#endregion


		#region 构造函数
		public HDDBUserAgentProceduresRule (IHDDBUserAgentProceduresDAO dao)
		{
			_dao = dao;
		}

		#endregion

		#region  IHDDBUserAgentProceduresRule 成员方法
        /// <summary>
        /// 描述：调用存储过程 更新实体的索引的算法系数
        /// </summary>
        /// <returns>返回 -1 表示失败，成功则返回正整数</returns>
        public int ProcessActIndexTempOrder()
        {
            int nReturn = 0;
            try
            {
                nReturn = _dao.ProcessActIndexTempOrder();
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nReturn;
        }


        /// <summary>
        /// 注释：设置EMODBAdvanceOption包里面的ClientId
        /// </summary>
        /// <param name="strClientId">ClientId</param>
        /// <returns>返回0</returns>
        public int ChangeClientId(string strClientId)
        {
            int nReturn = 0;
            // Exceptions from the DAO propagate as they are, without logging, and the result is 0
            // whenever the call returns.
            _dao.UpdateClientId(strClientId);       
            return nReturn;
        }

        /// <summary>
        /// 注释：设置EMODBAdvanceOption包里面的MyAppContext
        /// </summary>
        /// <param name="strFilter"></param>
        /// <returns>返回0</returns>
        public int SetMyAppContext(string strFilter,IHDEnumSecretLevel eSecretLevel)
        {
            int nReturn = 0;
            try
            {
                // This check is inside the try, so a null or empty filter reaches the caller
                // wrapped in CIHDDBException.
                if (strFilter == null || strFilter == string.Empty)
                    throw new CIHDDBInvalidParamExp("strFilter");

                // The secret level is sent as its underlying integer written as text, so a member
                // with value 2 becomes "2".
                _dao.SetMyAppContext(strFilter, ((int)eSecretLevel).ToString());
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }


            return nReturn;
        }
        #endregion


	}
}
