/*
 * Runs a caller-built HQL query over AppUpdateInfo and turns each entity into an IHDAppUpdateInfo
 * for the caller, returning how many were produced.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;
using System.Collections;


namespace DataDeal.IHDConfigAdmin
{
    public class AppUpdateInfoDAO : BaseDAO
    {
        public AppUpdateInfoDAO(ISession session)
            : base(session)
        { 
        }

        //根据应用名称和权限查询更新说明列表
        public int Load(string strHql, ref IHDAppUpdateInfoList clsListAppUpdateInfo)
        {
            int nResult = 0;

            IQuery objIQuery = session.CreateQuery(strHql);
            IList<AppUpdateInfo> lstRet = objIQuery.List<AppUpdateInfo>();
            // The ref list is always replaced by a new one, so whatever the caller passed in is
            // discarded; an empty result leaves it empty and returns 0.
            clsListAppUpdateInfo = new IHDAppUpdateInfoList();
            foreach (AppUpdateInfo t in lstRet)
            {
                IHDAppUpdateInfo tRet = new IHDAppUpdateInfo();
             
                tRet.strUpdateInfo = t.UpdateInfo;
                // UserRole is passed through DataTransactionMethod.GetIntValue and then cast to
                // the nullable role enum.
                tRet.eRoleClass = (IHDEnumRoleClass?)DataTransactionMethod.GetIntValue(t.Id.UserRole);
                tRet.strAppName = t.Id.AppName;
                clsListAppUpdateInfo.Add(tRet);
            }
            nResult = clsListAppUpdateInfo.Count;

            return nResult;
        }
    }
}
