/*
 * Hands out per-user session numbers kept in UserSerialNumber rows. GetNewSessionNo looks up the
 * user's row, creates it with 1 or increments it, writes it back through the DAO and returns the
 * new value. Both constructors need a DAO that also implements IUserSerialNumberDAO, since every
 * lookup and write goes through that interface.
 */
using System;
using System.Collections;
using ModelMapping;
using DataDeal.IHDCheckDeal.IDAO;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// 用户会话序号的规则类：每个用户的会话序号从1起，每取一次加1
    /// </summary>
    public class UserSerialNumberRule : CIHDDBBase, IUserSerialNumberRule, IValidatenable<IUserSerialNumberValidater>
    {
        private IUserSerialNumberDAO _dao = null;
        private IUserSerialNumberValidater _validater = null;

        public UserSerialNumberRule(IDAO<UserSerialNumber> dao)
        {
            // The as cast leaves _dao null when the passed DAO does not implement
            // IUserSerialNumberDAO. GetNewSessionNo then fails on its first DAO call.
            _dao = dao as IUserSerialNumberDAO;
        }

        public UserSerialNumberRule(IDAO<UserSerialNumber> dao, IUserSerialNumberValidater validater)
            : this(dao)
        {
            _validater = validater;
        }

        public void SetValidate(IUserSerialNumberValidater validateClass)
        {
            _validater = validateClass;
        }

        /// <summary>
        /// 取用户的新会话序号
        /// </summary>
        /// <param name="strUserId">用户ID</param>
        /// <param name="nSessionNo">新会话序号</param>
        /// <returns>1成功</returns>
        public int GetNewSessionNo(string strUserId, ref int nSessionNo)
        {
            int nReturn = 0;
            try
            {
                if (strUserId == null || strUserId == string.Empty)
                    throw new CIHDDBInvalidParamExp("strUserId");

                // Single quotes in the id are doubled to keep it inside the HQL string literal, so
                // ab'c becomes 'ab''c'.
                IList lstSerialNumber = _dao.GetNewSessionNo1("from UserSerialNumber m where m.UserId='"
                    + strUserId.Replace("'", "''") + "'");
                UserSerialNumber entity;
                if (lstSerialNumber == null || lstSerialNumber.Count <= 0)
                {
                    entity = new UserSerialNumber();
                    entity.UserId = strUserId;
                    entity.SessionNo = 1;
                    _dao.Save(entity);
                }
                else
                {
                    entity = (UserSerialNumber)lstSerialNumber[0];
                    // A null stored number counts as 0 and becomes 1; a stored 4 becomes 5.
                    entity.SessionNo = (entity.SessionNo ?? 0) + 1;
                    _dao.Update(entity);
                }
                nSessionNo = (int)entity.SessionNo;
                nReturn = 1;
            }
            catch (Exception ex)
            {
                // Every failure, including the empty-id check above, is logged and rethrown
                // wrapped. The method therefore either returns 1 or throws.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nReturn;
        }
    }
}
