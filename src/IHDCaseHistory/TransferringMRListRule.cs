/*
 * Fetches the list of transcribed medical records by passing the query object to the injected DAO
 * and returning the list size. Any error is logged through CIHDDBBase.AddLog and rethrown as
 * CIHDDBException.
 */
using System;
using ModelMapping;
using NHibernate;
using System.Xml.Serialization;
using EMRS.DataModel;
using NHibernate.Criterion;


namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 转抄病历列表规则类
    /// </summary>
    public class TransferringMRListRule:CIHDDBBase,ITransferringMRListRule
    {
        /// <summary>
        /// DAO supplied by the constructor that does the actual query.
        /// </summary>
        private ITransferringMRListDAO _dao = null;
        public TransferringMRListRule(ITransferringMRListDAO dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取转抄病历列表
        /// </summary>
        /// <param name="clsTransferringMRQry">转抄病历查询条件</param>
        /// <param name="clsListMRInfo">病历信息列表</param>
        /// <returns>获取结果</returns>
        public int GetTransferringMR(IHDTransferringMRQry clsTransferringMRQry,ref IHDMRInfoList clsListMRInfo)
        {
            int nRet = 0;

            try
            {
                if (clsTransferringMRQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsTransferringMRQry");
                }

                if (clsListMRInfo == null)
                {
                    clsListMRInfo = new IHDMRInfoList();
                }

                // The DAO result replaces clsListMRInfo outright, so the list made above for a
                // null argument is discarded; a null result makes Count throw, and the catch wraps
                // that exception.
                clsListMRInfo = _dao.GetTransferringMR(clsTransferringMRQry);              
                
                nRet = clsListMRInfo.Count;               
            }
            catch (Exception theExep)
            {
                CIHDDBBase.AddLog(theExep);
                throw new CIHDDBException(theExep);
            }
            return nRet;
        }
    }
}
