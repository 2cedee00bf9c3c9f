/*
 * Two session-backed DAOs for exam requests. IHDExamTemplateListDAO runs caller HQL whose rows
 * pair an ExamTemplateMaster with its DeptDict. It flattens each pair into an IHDExamTemplate and
 * appends it to the caller's list. ExamBillItemsDAO saves one bill item and flushes at once, so
 * the insert reaches the database before the call returns.
 */
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using System.Collections;
using EMRS.DataModel;

namespace DataDeal.IHDExamInfo
{
    public class IHDExamTemplateListDAO:BaseDAO 
    {
        public IHDExamTemplateListDAO(ISession session):base(session)
        {
                        
        }
        public int GetExamTemplateList(string strHql, ref IHDExamTemplateList clsListExamTemplate)
        {
            int nRtValue = 0;
            // Each row must be an object array with an ExamTemplateMaster first and a DeptDict
            // second. With any other shape the as casts give null and the property reads below
            // throw NullReferenceException.
            IList ilist = session.CreateQuery(strHql).List();
            if (ilist == null)
                return nRtValue;
            ExamTemplateMaster examTempMaster;
            DeptDict cls_DeptDict;
            IHDExamTemplate clsIHDExamTemplate;
            foreach (IList i in ilist)
            { 
                 examTempMaster = i[0] as ExamTemplateMaster;
                 cls_DeptDict = i[1] as DeptDict;
                 clsIHDExamTemplate = new IHDExamTemplate();
                 clsIHDExamTemplate.dtCreateDate = examTempMaster.CreateDate;
                 clsIHDExamTemplate.lExamTemplateID =(long) examTempMaster.ExamTemplateId;
                 clsIHDExamTemplate.strCreateDept = examTempMaster.CreateDept;
                 clsIHDExamTemplate.strCreateDoctor = examTempMaster.CreateDoctor;
                 // Only the department name comes from the DeptDict element; every other field
                 // comes from the template master.
                 clsIHDExamTemplate.strDeptName = cls_DeptDict.DeptName;
                 clsIHDExamTemplate.strExamClassName = examTempMaster.ExamClassName;
                 clsIHDExamTemplate.strExamTemplateName = examTempMaster.ExamTemplateName;  
                 clsIHDExamTemplate.strExamReason = examTempMaster.ExamReason;
                 clsIHDExamTemplate.strClinicSymptom = examTempMaster.ClinicSymptom;
                 clsIHDExamTemplate.strPhysicalSign = examTempMaster.PhysicalSign;
                 clsIHDExamTemplate.strClinicDiagnose = examTempMaster.ClinicDiagnose;
                 clsIHDExamTemplate.strRelavantDiagnose = examTempMaster.RelavantDiagnose;
                 clsIHDExamTemplate.strRelavantLabTest = examTempMaster.RelevantLabTast;
                 clsIHDExamTemplate.strRequireMemo = examTempMaster.RequireMemo;
                 // A missing urgency stays null instead of being cast to long.
                 clsIHDExamTemplate.lUrgency = (examTempMaster.Urgency == null ? (long?)null : (long)examTempMaster.Urgency);
                 clsIHDExamTemplate.strPerformDeptCode = examTempMaster.PerfromDeptCode;
                 clsIHDExamTemplate.strPerformDeptName = examTempMaster.PerfromDeptName;
                 // Appended to the caller's list, which must be non-null and is not cleared first.
                 clsListExamTemplate.Add(clsIHDExamTemplate);
            }
            // The count is the size of the whole list, including entries it held before the call.
            nRtValue = clsListExamTemplate.Count;
            return nRtValue;
        }    
    }
    public class ExamBillItemsDAO:BaseDAO 
    {
        public ExamBillItemsDAO(ISession session):base(session)
        {
                        
        }
        /// <summary>
        /// 插入对象
        /// </summary>
        /// <param name="item"></param>
        public void Save(ExamBillItems item)
        {
            // Save only schedules the insert. The flush that follows sends it at once, so database
            // errors surface in this call rather than at a later flush or commit.
            session.Save(item);

            //立即向数据库更新
            session.Flush();
        }
    }
}
