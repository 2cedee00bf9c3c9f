/*
 * Declares user-agent contracts for business event logs, client computers, users, passwords and
 * sessions. They come in three kinds: DAO interfaces over one mapped entity, Rule interfaces that
 * return an int with ref outputs, and Validater interfaces that check an entity and report through
 * a ref string. Several DAOs extend IDAO<T> and add a Del or an UpdateWithHql that works from a
 * criteria dictionary. Rules that extend IValidatenable are tied to their Validater type through
 * the generic argument.
 */
using System.Collections;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
using NHibernate;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    public interface IBusinessEventDetailLogValidater
    {
        /// <summary>
        /// Returns a bool for the check and writes any message into errtext. Since errtext is
        /// passed by ref, it must be assigned before the call.
        /// </summary>
        bool ValidateOfComplete(BusinessEventDetailLog source, ref string errtext);
    }

    public interface IBusinessEventMasterLogDAO : IDAO<BusinessEventMasterLog>
    {
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);

        /// <summary>
        /// This Del overload takes a criteria dictionary beside the inherited
        /// Del(BusinessEventMasterLog), and the argument type decides which one runs.
        /// </summary>
        void Del(Dictionary<string, object> hqlCriteria);
    }

    public interface IBusinessEventMasterLogRule : IValidatenable<IBusinessEventMasterLogValidater>
    {
        int AddBusinessMasterLog(IHDBusinessEventMasterLog clsBusinessMasterEventLog);

        int UpdateResultByClientId(string strClientId,
                                 int nBusinessResult);

    }
    public interface IBusinessEventMasterLogValidater
    {
        bool ValidateOfComplete(BusinessEventMasterLog source, ref string errtext);
    }

    public interface IComputerDAO : IDAO<Computer>
    {
         int UpdateWithHql(Dictionary<string, object> hqlCriteria);
    }

    public interface IComputerValidater 
    {
        bool ValidateOfComplete(Computer source, ref string errtext);

        /// <summary>
        /// Checks the query dictionary instead of an entity, and reports any message through the
        /// same ref string pattern used by ValidateOfComplete.
        /// </summary>
        bool ValidateOfGetComputerID(Dictionary<string, object> queryInfo, ref string errtext);
    }

    public interface IHDDBUserAgentProceduresDAO
    {
        int ProcessActIndexTempOrder();

        void UpdateClientId(string clientId);

        void SetMyAppContext(string filter, string secretLevel);
    }

    /// <summary>
    /// Mirrors IHDDBUserAgentProceduresDAO, but every member returns an int. The method names
    /// differ (ChangeClientId against UpdateClientId), and the secret level arrives as
    /// IHDEnumSecretLevel where the DAO takes a string.
    /// </summary>
    public interface IHDDBUserAgentProceduresRule
    {
        int ProcessActIndexTempOrder();

        int ChangeClientId(string strClientId);

        int SetMyAppContext(string strFilter,
                            IHDEnumSecretLevel eSecretLevel);
    }

    public interface IPatientOfDoctorDAO : IDAO<PatientOfDoctor>
    {
         int UpdateWithHql(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// T is IList here, so the inherited IDAO members work on untyped lists instead of one entity
    /// type.
    /// </summary>
    public interface IUserAndUsersPasswordDAO : IDAO<IList>
    {
         Users GetUsers(string strDBUser, string strPwd);

         /// <summary>
         /// Overloads GetUsers by parameter count. Two strings return a Users entity, and one
         /// string of HQL returns a string.
         /// </summary>
         string GetUsers(string strHql);
    }

    public interface IUserSerialNumberRule : IValidatenable<IUserSerialNumberValidater>
    {
        int GetNewSessionNo(string strUserId,
                            ref int nSessionNo);
    }

    public interface IUserSessionRule : IValidatenable<IUserSessionValidater>
    {
        int GetUserSession(long lSessionId,
                        ref IHDUserSession clsUserSession);
    }

    public interface IUsersPasswordDAO : IDAO<UsersPassword>
    {
        int UpdateWithHql(Dictionary<string, object> hqlCriteria);
    }

    public interface IUsersRule : IValidatenable<IUsersValidater>
    {
        int GetUserIdByDBUser(string strDBUser,
                            ref string strUserId);
    }

    /// <summary>
    /// Detail business log entries, deleted by criteria.
    /// </summary>
    public interface IBusinessEventDetailLogDAO : IDAO<BusinessEventDetailLog>
    {
        void Del(Dictionary<string, object> hqlCriteria);
    }

    public interface IBusinessEventDetailLogRule : IValidatenable<IBusinessEventDetailLogValidater>
    {
        int AddBusinessDetailLog(IHDBusinessEventDetailLog clsBusinessEventDetailLog);

        int DeleteBusinessDetailLog(string strClientId);
    }

    /// <summary>
    /// Client computers: the passport (verify data) by IP address, and the computer id by query.
    /// </summary>
    public interface IComputerRule : IValidatenable<IComputerValidater>
    {
        int SetPassport(string strIP, string strPassport);

        /// <summary>
        /// bDynamicPassport is an input flag, and only strPassport carries a value back.
        /// </summary>
        int ReadPassport(string strIP, bool bDynamicPassport, ref string strPassport);

        int ReadVerifyCode(string strIP, ref string strVerifyData);

        int GetComputerID(IHDComputerInfoQry clsComputerInfoQry, ref IHDComputerInfo clsComputerInfo);

        int SaveVerifyCode(string strIP, string strVerifyData);
    }

    public interface IPatientOfDoctorRule : IValidatenable<IPatientOfDoctorValidater>
    {
        int UpdatePatOfDoctor(IHDPatientOfUserInfo clsPatientOfUser);
    }

    /// <summary>
    /// Declares no members. It is used as the type argument of IValidatenable in
    /// IPatientOfDoctorRule.
    /// </summary>
    public interface IPatientOfDoctorValidater
    {
    }

    /// <summary>
    /// Maps a database user and password to a user id.
    /// </summary>
    public interface IUserAndUsersPasswordRule
    {
        int GetUserIdByDBUsers(string strDBUser, string strPwd, ref string strUserId);
    }

    /// <summary>
    /// Session numbers of users, read with the SQL that the caller gives.
    /// </summary>
    public interface IUserSerialNumberDAO : IDAO<UserSerialNumber>
    {
        /// <summary>
        /// The three members differ only in return type (long, IList and object), and each takes
        /// SQL text that the caller supplies.
        /// </summary>
        long FetchNewSessionId(string strSQL);

        IList GetNewSessionNo1(string strSQL);

        /// <summary>
        /// The result is typed object, so the caller has to cast or convert it to a number itself.
        /// </summary>
        object GetNewSessionNo(string strSql);
    }

    /// <summary>
    /// Declares no members. It is used as the type argument of IValidatenable in
    /// IUserSerialNumberRule.
    /// </summary>
    public interface IUserSerialNumberValidater
    {
    }

    /// <summary>
    /// User sessions, deleted by criteria.
    /// </summary>
    public interface IUserSessionDAO : IDAO<UserSession>
    {
        void Del(Dictionary<string, object> hqlCriteria);
    }

    /// <summary>
    /// Declares no members. It is used as the type argument of IValidatenable in IUserSessionRule.
    /// </summary>
    public interface IUserSessionValidater
    {
    }

    public interface IUsersDAO : IDAO<Users>
    {
    }

    public interface IUsersPasswordRule : IValidatenable<IUsersPasswordValidater>
    {
        int ChangePwd(string strDBUser, string strPwd);
    }

    /// <summary>
    /// Declares no members. It is used as the type argument of IValidatenable in IUsersRule.
    /// </summary>
    public interface IUsersValidater
    {
    }
}
