/*
 * Converts ReckItemClassDict entities returned by a caller's HQL into EMRS item-class info
 * objects, replacing the contents of the caller's list, and returns the number converted.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 项目收费大类DAO
    /// </summary>
    public class ReckItemClassDictDAO : BaseDAO, IReckItemClassDict<ReckItemClassDict>
    {
        public ReckItemClassDictDAO(ISession session)
            : base(session)
        { }
        /// <summary>
        /// 获取项目收费大类
        /// </summary>
        /// <param name="strHql">项目收费大类HQL</param>
        /// <param name="clsListReckItemClassDictInfo">项目收费大类</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql,ref EMRS.DataModel.IHDReckItemClassDictInfoList clsListReckItemClassDictInfo)
        {
            int nRecords = 0;
            // The HQL must select whole ReckItemClassDict entities, for example "from
            // ReckItemClassDict". A column projection would fail the cast in the foreach.
            IList reckitemclassdictlist = session.CreateQuery(strHql).List();
            // The list is emptied before the null check, so a null result still leaves the caller
            // with an empty list.
            clsListReckItemClassDictInfo.Clear();
            if (reckitemclassdictlist == null)
                return nRecords;
            foreach (ReckItemClassDict reckitemclassdict in reckitemclassdictlist)
            {
                EMRS.DataModel.IHDReckItemClassDictInfo clsReckItemClassDictInfo = new EMRS.DataModel.IHDReckItemClassDictInfo();
                // Each property goes through a DataTransactionMethod converter, and those
                // converters decide how null columns land in the EMRS fields.
                clsReckItemClassDictInfo.nSerialNo = DataTransactionMethod.GetIntValue(reckitemclassdict.SerialNo);
                clsReckItemClassDictInfo.strClassCode = DataTransactionMethod.GetStrValue(reckitemclassdict.ClassCode);
                clsReckItemClassDictInfo.strClassName = DataTransactionMethod.GetStrValue(reckitemclassdict.ClassName);
                clsReckItemClassDictInfo.strInputCode = DataTransactionMethod.GetStrValue(reckitemclassdict.InputCode);
                clsListReckItemClassDictInfo.Add(clsReckItemClassDictInfo);
            }
            // The count equals the number of entities converted.
            nRecords = clsListReckItemClassDictInfo.Count;
            return nRecords;
        }
    }
}
