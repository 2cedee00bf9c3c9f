/*
 * Looks up a computer record with a caller-built HQL query and copies the first matching Computer
 * entity's fields onto the IHDComputerInfo passed by ref. When nothing matches, the info object is
 * left as it was.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using EMRS.DataModel;

using ModelMapping;

using NHibernate;


namespace DataDeal.IHDUserAdmin
{
    public class ComputerDAO : BaseDAO
    {
        public ComputerDAO(ISession session)
            : base(session) { }

        /// <summary>
        /// 根据计算机名或Macip地址获取计算机信息
        /// </summary>
        public void GetCurrentComputerInfo(string strHql, ref IHDComputerInfo ComputerInfo)
        {
            IList lst = session.CreateQuery(strHql).List();
            // Every element must be a Computer entity, or Cast throws while the list is built.
            List<Computer> listResult = lst.Cast<Computer>().ToList();
            if (listResult == null || listResult.Count < 1)
            {
                return;
            }
            // Only Valid values of 1 and 0 set bValid; any other value leaves bValid unchanged.
            switch ((int)listResult[0].Valid)
            {
                case 1:
                    ComputerInfo.bValid = true;
                    break;
                case 0:
                    ComputerInfo.bValid = false;
                    break;
            }
            // Position and SecretLevel are converted to int and then to their enum types. When
            // several computers match, only the first row is used.
            ComputerInfo.ePosition = (EMRS.DataModel.IHDEnumPosition?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumPosition>(DataTransactionMethod.GetIntValue(listResult[0].Position));
            ComputerInfo.eSecretLevel = (EMRS.DataModel.IHDEnumSecretLevel?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumSecretLevel>(DataTransactionMethod.GetIntValue(listResult[0].SecretLevel));
            ComputerInfo.strComputerID = listResult[0].ComputerId;
            ComputerInfo.strComputerName = listResult[0].ComputerName;
            ComputerInfo.strDeptCode = listResult[0].DeptCode;
            ComputerInfo.strHDID = listResult[0].HdId;
            ComputerInfo.strIPAddress = listResult[0].IpAddress;
            ComputerInfo.strMacAddress = listResult[0].MacAddress;
            ComputerInfo.strWardCode = listResult[0].WardCode;
        }
    }
}
