/*
 * Runs a query string on the NHibernate session and turns each returned Information entity into an
 * IHDInformation. The content type and role are converted to enums through their integer values,
 * and the app name, content and title are copied over.
 */
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDConfigAdmin
{
    public class InformationDAO : BaseDAO
    {
        public InformationDAO(ISession session)
            : base(session)
        {
        }

        public int Load(string strHql, ref IHDInformationList clsListInformation)
        {
            int nRet = 0;
            IQuery query = session.CreateQuery(strHql);
            IList<Information> list = query.List<Information>();
            // The caller's list is replaced by a new one rather than appended to, so the returned
            // count equals the number of entities the query produced.
            clsListInformation = new IHDInformationList();
            IHDInformation clsInformation = null;
            foreach (Information info in list)
            {
                clsInformation = new IHDInformation();
                clsInformation.eContentType = DataTransactionMethod.GetEnumValue<IHDEnumContentType>(DataTransactionMethod.GetIntValue(info.ContentType));
                clsInformation.eRoleClass = DataTransactionMethod.GetEnumValue<IHDEnumRoleClass>(DataTransactionMethod.GetIntValue(info.Id.Role));
                clsInformation.strAppName = info.Id.AppName;
                clsInformation.strContent = info.Content;
                clsInformation.strTitle = info.Title;
                clsListInformation.Add(clsInformation);
            }
            nRet = clsListInformation.Count;
            return nRet;
        }
    }
}
