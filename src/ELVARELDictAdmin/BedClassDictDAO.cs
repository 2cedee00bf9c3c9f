/*
 * Loads bed class dictionary rows through an NHibernate session and copies them into the caller's
 * transfer list. Load runs the caller-built HQL, clears the target list, then maps each
 * BedClassDict entity field by field into a new IHDBedClass using the DataTransactionMethod
 * converters. It returns how many entries the list then holds.
 */
using System.Collections;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate;
using ModelMapping;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>    
    /// 床位类表数据访问实现类    
    /// 功能描述:负责存储对象访问层数据业务实现，不允许绕开两个层面来调用数据库访问层    
    /// </summary>    
    public class BedClassDictDAO : BaseDAO, IBedClassDict<BedClassDict>
    {
        public BedClassDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>        
        /// 根据床位类代码查询床位子表接口函数        
        /// 方法描述:根据病床信息表(BedInfo.hbm.xml)的Id.BedClassCode加载床位子表名(BedClassDict.hbm.xml)       
        /// </summary>        
        /// <param name="strHql">HQL语句</param>
        /// <param name="clsListBedClass">床位类实体类集合</param>
        /// <returns>返回查询到床位类的数量</returns>
        public int Load(string strHql, ref IHDBedClassList clsListBedClass)
        {
            int nReturn = 0;
            // The query runs before the list is cleared, so a failing query throws and leaves the
            // caller's existing entries in place.
            IList lstBedClassTemp = session.CreateQuery(strHql).List();

            clsListBedClass.Clear();

            if (lstBedClassTemp == null)
                return nReturn;

            IHDBedClass clsBedClass;
            // Every result row must be a BedClassDict entity; an HQL that selects single columns
            // instead makes this foreach cast throw.
            foreach (BedClassDict item in lstBedClassTemp)
            {
                clsBedClass = new IHDBedClass();
                clsBedClass.nSerialNo = DataTransactionMethod.GetIntValue(item.SerialNo);
                clsBedClass.strBedClassCode = DataTransactionMethod.GetStrValue(item.BedClassCode);
                clsBedClass.strBedClassName = DataTransactionMethod.GetStrValue(item.BedClassName);
                clsBedClass.strInputCode = DataTransactionMethod.GetStrValue(item.InputCode);
                clsListBedClass.Add(clsBedClass);
            }
            // Because the list was cleared first, the count equals the number of rows returned,
            // e.g. 3 rows give 3.
            nReturn = clsListBedClass.Count;
            return nReturn;
        }

    }
}
