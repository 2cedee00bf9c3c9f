/*
 * Reads basic inpatient information through NHibernate for the prescription module.
 * IHDInpPatInfoDAO runs an HQL string built by the caller on the session it was given at
 * construction. It copies the columns of each returned row onto an IHDInpPatInfo owned by the
 * caller and returns 1 when a row was found, 0 otherwise. Both search methods expect the query to
 * select the same six columns in the same order, and IHDInpPatInfoValidate adds no members of its
 * own.
 */
using System.Collections;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDInHosPrescInfo
{
    /// <summary>
    /// 病人基本信息数据验证类。
    /// </summary>
    public class IHDInpPatInfoValidate : BaseValidate
    {

    }
    /// <summary>
    /// 根据病人ID号或病人住院号得到病人基本信息数据（编目数据接口类）。
    /// 功能：
    ///      根据住院号得到病人基本信息
    ///      根据病人ID号得到病人基本信息。
    /// </summary>
    public class IHDInpPatInfoDAO : BaseDAO, IIHDInHosPrescListDAO<IHDInHosPrescList>
    {
        /// <summary>
        /// The session is handed to BaseDAO and used as it is for every query; this class neither
        /// opens nor closes it.
        /// </summary>
        public IHDInpPatInfoDAO(ISession session)
            : base(session)
        {
        }

        #region 根据病人HID号获得病人基本信息

        //////////////////////////////////////////////////////////////
        //功能：根据病人HID号得到病人基本信息
        //参数： 
        //strHQL-病人HID－为查询的条件。
        //clsInpPatInfo－病人基本信息实体类。
        //返回：int
        //////////////////////////////////////////////////////////////
        public int SearchPatsInfoByPID(string strHQL, ref IHDInpPatInfo clsInpPatInfo)
        {
            // The HQL must select patient ID, inpatient number, name, charge type, prepayment and
            // department name in that order, because each row is read by position from g[0] to
            // g[5].
            IList ilist = session.CreateQuery(strHQL).List();
            int nReturn = 0;
            if (ilist != null)
            {
                // Each multi-column HQL row arrives as an object array, which is why it can be
                // cast to IList; a query that selects a single column yields scalar rows and this
                // cast fails. With several rows, each one overwrites the same fields, so the last
                // row wins.
                foreach (IList g in ilist)
                {
                    string strPatientID = DataTransactionMethod.GetStrValue(g[0]);
                    int? nInpNo = DataTransactionMethod.GetIntValue(g[1]);
                    string strName = DataTransactionMethod.GetStrValue(g[2]);
                    string strChargeType = DataTransactionMethod.GetStrValue(g[3]);
                    double? dPrepaments = DataTransactionMethod.GetDoubleValue(g[4]);
                    string strDeptName = DataTransactionMethod.GetStrValue(g[5]);

                    // clsInpPatInfo must be non-null whenever a row comes back, since its fields
                    // are assigned directly.
                    clsInpPatInfo.strPatientId = strPatientID;
                    clsInpPatInfo.nInpNo = nInpNo;
                    clsInpPatInfo.strName = strName;
                    clsInpPatInfo.strChargeType = strChargeType;
                    clsInpPatInfo.dPrepaments = dPrepaments;
                    clsInpPatInfo.strDeptName = strDeptName;

                }

                // This returns 1 only when the query finds at least one row.
                if (ilist.Count > 0)
                    nReturn = 1;
            }

            return (nReturn);
        }
        #endregion

        #region 根据住院号获得病人基本信息

        //////////////////////////////////////////////////////////////
        //功能：根据住院号获得病人基本信息
        //参数：
        //strHQL-住院号－为查询的条件。
        //clsInpPatInfo－病人基本信息实体类。
        //返回：int
        //////////////////////////////////////////////////////////////
        public int SearchPatsInfoByInpNo(string strHQL, ref IHDInpPatInfo clsInpPatInfo)
        {
            int nReturn = 0;

            // Rows use the same positional layout as in SearchPatsInfoByPID; the caller's query
            // text decides what the lookup filters on.
            IList ilist = session.CreateQuery(strHQL).List();

            if (ilist != null)
            {
                foreach (IList g in ilist)
                {
                    string strPatientID = DataTransactionMethod.GetStrValue(g[0]);
                    int? nInpNo = DataTransactionMethod.GetIntValue(g[1]);
                    string strName = DataTransactionMethod.GetStrValue(g[2]);
                    string strChargeType = DataTransactionMethod.GetStrValue(g[3]);
                    double? dPrepaments = DataTransactionMethod.GetDoubleValue(g[4]);
                    string strDeptName = DataTransactionMethod.GetStrValue(g[5]);

                    clsInpPatInfo.strPatientId = strPatientID;
                    clsInpPatInfo.strName = strName;
                    clsInpPatInfo.strChargeType = strChargeType;
                    clsInpPatInfo.dPrepaments = dPrepaments;
                    clsInpPatInfo.strDeptName = strDeptName;
                    // This is set inside the loop, so 1 means at least one row was copied and 0
                    // means the query returned nothing.
                    nReturn = 1;
                }


            }
            return (nReturn);
        }
        #endregion
    }
}
