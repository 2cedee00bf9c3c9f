/*
 * Records business configuration events for a client. The data-model overload stamps the current
 * system time and copies client, patient and operation type into a BusinessEventDetailLog entity.
 * It then passes the entity to the entity overload, which validates it and saves it through the
 * DAO. Another method deletes all log rows for one client ID. Errors are logged and rethrown
 * wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 业务配置日志操作类    
    /// </summary>
    public class BusinessEventDetailLogRule:CIHDDBBase,IBusinessEventDetailLogRule,IValidatenable<IBusinessEventDetailLogValidater> 
    {
        /// <summary>
        /// Set in the constructor with an as cast, so it is null when the supplied DAO does not
        /// implement IBusinessEventDetailLogDAO.
        /// </summary>
        private IBusinessEventDetailLogDAO _dao = null;

        /// <summary>
        /// Needed by the entity overload of AddBusinessDetailLog; supply it through the
        /// two-argument constructor or SetValidate before adding logs.
        /// </summary>
        private IBusinessEventDetailLogValidater _validater = null;


        public BusinessEventDetailLogRule(IDAO<BusinessEventDetailLog> dao)
        {
           _dao = dao as IBusinessEventDetailLogDAO;
        }

        public BusinessEventDetailLogRule(IDAO<BusinessEventDetailLog> dao,
                                          IBusinessEventDetailLogValidater validater)
            :this(dao)
        {
            _validater = validater;
        }

        public void SetValidate(IBusinessEventDetailLogValidater validateClass)
        {
            this._validater = validateClass;
        }

        /// <summary>
        ///  添加配置日志
        /// </summary>
        /// <param name="clsBusinessEventDetailLog"></param>
        /// <returns></returns>

        public int AddBusinessDetailLog(IHDBusinessEventDetailLog clsBusinessEventDetailLog)
        {
            BusinessEventDetailLog objLog = new BusinessEventDetailLog();
            objLog.ClientId = clsBusinessEventDetailLog.strClientID;
            // The timestamp comes from IHDDBUserAgentCommon.GetSysDatetime, not from the caller's
            // object.
            objLog.AtDate = IHDDBUserAgentCommon.GetSysDatetime();
            objLog.PatientId = clsBusinessEventDetailLog.strPtientId;
            // The enum's numeric value is stored as the operation ID.
            objLog.BusinessOperateId = (decimal?)clsBusinessEventDetailLog.eBusinessDetailType;
            int i = 0;
            try
            {
               // A validation failure in the overload is thrown inside this try, so it also
               // reaches the caller as CIHDDBException after logging.
               this.AddBusinessDetailLog(objLog);
            }
            catch (System.Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return i;
        }

        /// <summary>
        /// 清空日志
        /// </summary>
        /// <param name="strClientId"></param>
        /// <returns></returns>
        public int DeleteBusinessDetailLog(string strClientId)
        {
            int iReturnValue = 0;
            try
            {
                if (strClientId == null || strClientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("strClientId");
                }

                // Deletion uses the single named parameter clientid, which covers every log row
                // for that client.
                Dictionary<string, object> para = new Dictionary<string, object>();
                para.Add("clientid",strClientId);
                _dao.Del(para);
                return iReturnValue;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// 添加事务明细日志
        /// </summary>
        /// <param name="detailEntity"></param>
        /// <returns></returns>
        public BusinessEventDetailLog AddBusinessDetailLog(BusinessEventDetailLog detailEntity)
        {
            string strMsg = "";
            // Validation comes before the save, so an incomplete entity never reaches the DAO; the
            // validator's message becomes the exception text.
            if (!this._validater.ValidateOfComplete(detailEntity, ref strMsg))
            {
                throw new Exception(strMsg);
            }
            return _dao.Save(detailEntity);
        }
    }
}
