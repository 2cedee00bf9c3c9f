/*
 * Stores, removes and reads exam application assist records through an NHibernate session. Save
 * and Delete only register the change with the session and do not flush here. Load returns the raw
 * HQL result list. GetExamApplyAssist copies the first matching entity onto the caller's existing
 * transfer object.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    /// <summary>    
    /// 检查申请单的辅助查询数据访问实现类    
    /// 功能描述:负责存储对象访问层申请单辅助查询的数据业务实现，不允许绕开两个层面来调用数据库访问层    
    /// </summary>    
    public class ExamApplyAssistDAO : BaseDAO
    {
        public ExamApplyAssistDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>        
        /// 保存对象接口函数        
        /// 方法描述:根据参数保存对象        
        /// </summary>        
        /// <param name="item">检查申请单辅助信息</param>
        /// <returns>没有返回值 </returns>
        public void Save(ExamApplyAssist item)
        {
            // No Flush follows, so the insert is sent whenever the session is next flushed or
            // committed.
            session.Save(item);
        }

        /// <summary>        
        /// 删除对象接口函数        
        /// 方法描述:根据参数删除对象        
        /// </summary>        
        /// <param name="item">检查申请单辅助信息</param>
        /// <returns>没有返回值 </returns>
        public void Delete(ExamApplyAssist item)
        {
            session.Delete(item);
        }

        /// <summary>        
        /// 含有记录的对象接口函数        
        /// 方法描述:根据参数对象返回记录        
        /// </summary>        
        /// <param name="strHSql">HQL语句</param>
        /// <returns>返回对象形</returns>
        public IList Load(string strHSql)
        {
            return session.CreateQuery(strHSql).List();
        }

        /// <summary>
        /// The caller must pass an existing object: its fields are overwritten in place and it is
        /// never replaced, so a null argument throws once a row is found.
        /// </summary>
        public int GetExamApplyAssist(string strHSql, ref IHDExamApplyAssist clsExamApplyAssist)
        {
            int nReturn = 0;

            IList lstPatExamRet = session.CreateQuery(strHSql).List();

            // With no rows the object is left untouched and 0 is returned; otherwise only the
            // first row is used and 1 is returned.
            if (lstPatExamRet != null && lstPatExamRet.Count > 0)
            {
                // The as cast yields null when the first row is not an ExamApplyAssist entity, and
                // the following lines would then throw NullReferenceException.
                ExamApplyAssist clsPatientExamApplyInfo = lstPatExamRet[0] as ExamApplyAssist;

                clsExamApplyAssist.lSerialNo = (long?)clsPatientExamApplyInfo.SerialNo;
                clsExamApplyAssist.strExamClass = clsPatientExamApplyInfo.ExamClass;
                clsExamApplyAssist.strExamRemind = clsPatientExamApplyInfo.ExamRemind;
                clsExamApplyAssist.strExamSubClass = clsPatientExamApplyInfo.ExamSubClass;
                clsExamApplyAssist.strRelevantLabTest = clsPatientExamApplyInfo.RelevantLabTest;
                nReturn = 1;
            }

            return nReturn;
        }
    }
}
