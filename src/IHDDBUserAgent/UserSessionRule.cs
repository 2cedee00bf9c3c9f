/*
 * Reads, inserts and deletes user session records by copying between the
 * EMRS.DataModel.IHDUserSession object and ModelMapping UserSession entities through
 * IUserSessionDAO. Lookups and deletes pass criteria as dictionaries whose key names the DAO must
 * recognize. Every method logs any exception and rethrows it wrapped in CIHDDBException. This
 * includes its own argument errors, because they are thrown inside the try block.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// T10IHDUSERSESSION
    /// </summary>
    public class UserSessionRule : CIHDDBBase, IUserSessionRule, IValidatenable<IUserSessionValidater>
    {
        private IUserSessionDAO _dao = null;
        private IUserSessionValidater _validater = null;
        public UserSessionRule(IUserSessionDAO dao)
        {
            _dao = dao;
        }
        public UserSessionRule(IUserSessionDAO dao, IUserSessionValidater validater)
            : this(dao)
        {
            _validater = validater;
        }
        #region IValidatenable<IUserSessionValidater> 成员

        public void SetValidate(IUserSessionValidater validateClass)
        {
            _validater = validateClass;
        }

        #endregion

        #region IUserSessionRule 成员

        public int GetUserSession(long lSessionId, ref EMRS.DataModel.IHDUserSession clsUserSession)
        {
            int iRet = 0;
            try
            {
                // The caller must pass an existing object, because results are copied into it
                // rather than returned as a new one.
                if (clsUserSession == null)
                {
                    throw new CIHDDBInvalidParamExp("clsUserSession");
                }
                Dictionary<string, object> pars = new Dictionary<string, object>();
                pars.Add("sessionno", lSessionId);
                IList<UserSession> us = _dao.Load(pars);
                // Only the first match is used. With a match the method returns 1; with none, the
                // object stays unchanged and 0 is returned.
                if (us != null && us.Count > 0)
                {
                    clsUserSession.dtCreateDate = us[0].CreateDate;
                    // SessionNo is stored as decimal and cast to long here.
                    clsUserSession.lSessionId = (long)us[0].SessionNo;
                    clsUserSession.strVerifyData = us[0].VerifyData;
                    iRet = 1;
                }
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }

        public int InsertUserSession(EMRS.DataModel.IHDUserSession clsUserSession)
        {
            int iRet = 0;
            try
            {
                if (clsUserSession == null)
                {
                    throw new CIHDDBInvalidParamExp("clsUserSession");
                }
                if (clsUserSession.lSessionId == null)
                {
                    throw new CIHDDBInvalidParamExp("clsUserSession.lSessionId ");
                }
                UserSession us = new UserSession();
                // The creation date comes from GetSysDatetime, so any dtCreateDate the caller set
                // is not stored.
                us.CreateDate = IHDDBUserAgentCommon.GetSysDatetime();
                us.SessionNo = clsUserSession.lSessionId == null ?
                              0 : (decimal)clsUserSession.lSessionId;
                us.VerifyData = clsUserSession.strVerifyData;
                _dao.Save(us);
                iRet = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }

        public int DeleteUserSession(long lSessionId)
        {
            int iRet = 0;
            try
            {
                Dictionary<string, object> hqlCriteria = new Dictionary<string, object>();
                hqlCriteria.Add("sessionno", lSessionId);
                // Alongside the session number, the current time from GetSysDatetime goes to the
                // DAO under sysdate.
                hqlCriteria.Add("sysdate", IHDDBUserAgentCommon.GetSysDatetime());
                _dao.Del(hqlCriteria);
                // Returns 1 whenever Del does not throw, whether or not any row matched.
                iRet = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }

        #endregion
    }
}
