/*
 * Saves and lists staff group class dictionary entries through an NHibernate session. Save stores
 * an entity and flushes immediately. GetStaffGroupClassList runs caller-built HQL and appends a
 * transfer object holding the serial number and group class for each StaffGroupClassDict row.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDoctorAdmin
{
    /// <summary>    
    /// 人员分组类型类表数据访问实现类    
    /// 功能描述:负责存储对象访问层数据业务实现，不允许绕开两个层面来调用数据库访问层    
    /// </summary>    
    public class StaffGroupClassDictDAO : BaseDAO
    {
        public StaffGroupClassDictDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>        
        /// 保存人员分组类型字典接口函数        
        /// 方法描述:根据参数保存人员分组类型字典       
        /// </summary>        
        /// <param name="item">人员分组类型字典</param>
        /// <returns>没有返回值</returns>
        public void Save(StaffGroupClassDict item)
        {
            session.Save(item);
            // Flushing here pushes the insert to the database at once, so constraint errors are
            // raised by this call.
            session.Flush();
        }

        /// <summary>        
        /// 加载人员分组类型字典接口函数        
        /// 方法描述:根据参数加载人员分组类型字典       
        /// </summary>        
        /// <param name="strHql">Hql语句</param>
        /// <param name="clsListStaffGroupClass">人员分组类型字典集合</param>
        /// <returns>返回成功加载人员分组类型字典的条数</returns>
        public int GetStaffGroupClassList(string strHql, ref IHDStaffGroupClassList clsListStaffGroupClass)
        {
            int nReturn = 0;
            IList listStaffGroup = session.CreateQuery(strHql).List();

            // The caller's list is not emptied first; new entries are appended after any that are
            // already present.
            if (listStaffGroup != null)
            {
                // Each row must be a StaffGroupClassDict entity, otherwise the foreach cast
                // throws.
                foreach (StaffGroupClassDict item in listStaffGroup)
                {
                    IHDStaffGroupClassDict clsStaffGroupClass = new IHDStaffGroupClassDict();
                    clsStaffGroupClass.nSerialNo = (int)item.SerialNo;
                    clsStaffGroupClass.strGroupClass = item.GroupClass;

                    clsListStaffGroupClass.Add(clsStaffGroupClass);
                }
                // The count covers the whole list, including earlier entries; e.g. 2 existing plus
                // 3 rows returns 5. With a null result it stays 0 even if the list already holds
                // entries.
                nReturn = clsListStaffGroupClass.Count;
            }

            return nReturn;
        }
    }
}
