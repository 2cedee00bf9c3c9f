/*
 * Applies business rules for business-event master log entries on top of an
 * IBusinessEventMasterLogDAO. It adds an entry built from an EMRS model, updates the result of all
 * entries for a client, and deletes a client's entries. The DAO arrives as
 * IDAO<BusinessEventMasterLog> and is cast to the richer interface. The validator comes from the
 * second constructor or from SetValidate and must be present before any add. Failures inside the
 * try blocks are logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// IBusinessEventMasterLogRule 的自检索性接口规则
    /// </summary>
    public class BusinessEventMasterLogRule : CIHDDBBase, IBusinessEventMasterLogRule,
        IValidatenable<IBusinessEventMasterLogValidater>
    {
        /// <summary>
        /// Set by an as cast in the constructor, so it is null when the given DAO does not
        /// implement IBusinessEventMasterLogDAO.
        /// </summary>
        IBusinessEventMasterLogDAO _dao = null;
        /// <summary>
        /// Used by the entity-level AddBusinessMasterLog. The one-argument constructor leaves it
        /// null until SetValidate runs.
        /// </summary>
        private IBusinessEventMasterLogValidater _validater = null;

        /// <summary>
        /// 初始化dao
        /// </summary>
        /// <param name="dao">IDAO</param>
        public BusinessEventMasterLogRule(IDAO<BusinessEventMasterLog> dao)
        {
            _dao = dao as IBusinessEventMasterLogDAO;
        }
        /// <summary>
        /// 初始化dao和validater
        /// </summary>
        /// <param name="dao">
        /// IDAO</param>
        /// <param name="validater">
        /// IBusinessEventMasterLog验证类</param>
        public BusinessEventMasterLogRule(IDAO<BusinessEventMasterLog> dao,
            IBusinessEventMasterLogValidater validater)
            : this(dao)
        {
            _validater = validater;
        }
        #region Public
        
        /// <summary>
        /// 执行验证
        /// </summary>
        /// <param name="validateClass">验证类</param>
        public void SetValidate(IBusinessEventMasterLogValidater validateClass)
        {
            _validater = validateClass;
        }
        /// <summary>
        /// 增加业务事件主日志
        /// </summary>
        /// <param name="clsBusinessMasterEventLog">业务主事件</param>
        /// <returns>返回0</returns>
        public int AddBusinessMasterLog(
            EMRS.DataModel.IHDBusinessEventMasterLog clsBusinessMasterEventLog)
        {
            // Client, computer and user IDs are required; null or empty values fail before
            // anything is built. These checks sit outside the try, so they reach the caller as
            // CIHDDBInvalidParamExp, not wrapped and not logged.
            if (clsBusinessMasterEventLog == null)
                throw new CIHDDBInvalidParamExp("clsBusinessMasterEventLog");
            if (clsBusinessMasterEventLog.strClientID == null
                    || clsBusinessMasterEventLog.strClientID == string.Empty)
                throw new CIHDDBInvalidParamExp(
                    "clsBusinessMasterEventLog.strClientID");
            if (clsBusinessMasterEventLog.strComputerID == null
                    || clsBusinessMasterEventLog.strComputerID == string.Empty)
                throw new CIHDDBInvalidParamExp(
                    "clsBusinessMasterEventLog.strComputerID");
            if (clsBusinessMasterEventLog.strUserID == null
                    || clsBusinessMasterEventLog.strUserID == string.Empty)
                throw new CIHDDBInvalidParamExp(
                    "clsBusinessMasterEventLog.strUserID");            
            int nRecord = 0;
            BusinessEventMasterLog entitylog = new BusinessEventMasterLog()
            {
                ClientId = clsBusinessMasterEventLog.strClientID,
                AtDate = IHDDBUserAgentCommon.GetSysDatetime(),
                UserId = clsBusinessMasterEventLog.strUserID,
                ComputerId = clsBusinessMasterEventLog.strComputerID,
                BusinessOperateId = clsBusinessMasterEventLog
                    .nBusinessMasterType != null ?
                        (Nullable<decimal>)clsBusinessMasterEventLog.nBusinessMasterType :
                        null,
                BusinessResult = clsBusinessMasterEventLog
                    .nBusinessResult != null ?
                        (Nullable<decimal>)clsBusinessMasterEventLog.nBusinessResult :
                        null
            };
            try
            {
                // Calls the entity overload, which checks completeness and then saves through the
                // DAO. A failed check surfaces as a plain Exception and is wrapped below.
                AddBusinessMasterLog(entitylog);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            // Stays 0 even after a successful save; success shows only as the absence of an
            // exception.
            return nRecord;            
        }

        /// <summary>
        /// 更新业务事件主日志结果
        /// </summary>
        /// <param name="strClientId">客户端标识</param>
        /// <param name="nBusinessResult">业务事件操作结</param>
        /// <returns>0表示无记录 1表示成功</returns>
        public int UpdateResultByClientId(string strClientId,
            int nBusinessResult)
        {
            int nRecord = 0;
            try
            {
                // This check is inside the try, so an empty client ID is logged and reaches the
                // caller wrapped in CIHDDBException.
                if (strClientId == null || strClientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strClientId");
                Dictionary<string, Object> dicParam =
                    new Dictionary<string, Object>();
                dicParam.Add("clientid", strClientId);
                IList<BusinessEventMasterLog> list = _dao.Load(dicParam);
                // Every entry for the client gets the same result and is updated through the DAO
                // one at a time.
                foreach (BusinessEventMasterLog  entity in list)
                {
                    entity.BusinessResult = nBusinessResult;
                    _dao.Update(entity);
                }
                // Returns 1 when at least one entry matched, whether there was one or several;
                // with three matches it is still 1, and 0 when none matched.
                nRecord = (list != null && list.Count > 0) == true ? 1 : 0;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRecord;            
        }
        /// <summary>
        /// 删除业务主日志
        /// </summary>
        /// <param name="strClientId">客户端标识</param>
        /// <returns>返回0</returns>
        public int DeleteBusinessMasterLog(string strClientId)
        {
            int nRecord = 0;
            try
            {
                if (strClientId == null || strClientId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strClientId");
                Dictionary<string, Object> dicParam =
                    new Dictionary<string, Object>();
                dicParam.Add("clientid", strClientId);
                // The number of deleted rows is not reported; the method returns 0 whether or not
                // any rows were removed.
                _dao.Del(dicParam);
                return nRecord;
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }            
        }
        /// <summary>
        /// 添加业务主事件日志
        /// </summary>
        /// <param name="entity">业务主事件日志</param>
        /// <returns>业务主事件日志</returns>
        public BusinessEventMasterLog AddBusinessMasterLog(
            BusinessEventMasterLog entity)
        {
            string validateMessage = "";
            // The message that comes back through the ref parameter becomes the text of the thrown
            // exception.
            if (!_validater.ValidateOfComplete(entity, ref validateMessage))
            {
                throw new Exception(validateMessage);
            }
            // Returns whatever entity the DAO's Save hands back.
            return _dao.Save(entity);
        }


        #endregion

    }
}
