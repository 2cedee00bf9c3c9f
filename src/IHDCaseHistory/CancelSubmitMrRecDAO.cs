/*
 * Copies cancel-submit records between the IHDCancelSubmitMrRec data-model objects and the mapped
 * CancelSubmitMrRec entity over the NHibernate session inherited from BaseDAO. Saving copies each
 * item field by field and flushes after every item. Loading runs an HQL query and copies the
 * results back the other way. Both directions translate a nullable clinic-visit flag to and from a
 * numeric VisitType. A separate raw SQL call fetches a serial number as a single scalar.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDCaseHistory
{
    /// <summary>
    /// 撤销提交记录数据访问对象类
    /// </summary>
    public class CancelSubmitMrRecDAO : BaseDAO
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="session">会话类</param>
        public CancelSubmitMrRecDAO(ISession session)
            : base(session)
        {

        }

        /// <summary>
        /// 保存撤销提交记录信息列表方法
        /// </summary>
        /// <param name="clsListCancelSubmitMrRec">撤销提交记录列表实体类</param>
        /// <returns>int 类型 返回保存撤销提交记录信息列表的个数</returns>
        /// 
        public int SaveCancelSubmitMrRec(IHDCancelSubmitMrRecList clsListCancelSubmitMrRec)
        {
            int iReturnValue = 0;

            // Each item is saved and flushed on its own, so if a later item fails, the earlier
            // ones have already been flushed and the exception goes to the caller.
            foreach (IHDCancelSubmitMrRec tmpCancelSubmitMrRec in clsListCancelSubmitMrRec)
            {
                CancelSubmitMrRec entity = new CancelSubmitMrRec();
                entity.SerialNo =tmpCancelSubmitMrRec.nSerialNo;
                entity.PatientId = tmpCancelSubmitMrRec.strPatientId;
                entity.VisitId = tmpCancelSubmitMrRec.nVisitId;
                entity.VisitDate = tmpCancelSubmitMrRec.dtVisitDate;
                // A clinic-visit flag of true maps to VisitType 0, false maps to 1 and null stays
                // null; Load applies the reverse mapping.
                entity.VisitType = tmpCancelSubmitMrRec.bIsClinicVisit==null?null:(decimal?)((bool)tmpCancelSubmitMrRec.bIsClinicVisit?0:1);
                entity.InpNo = tmpCancelSubmitMrRec.strInpNo;
                entity.PatientName = tmpCancelSubmitMrRec.strPatientName;
                entity.SubmitDeptCode = tmpCancelSubmitMrRec.strSubmitDeptCode;
                entity.SubmitDept = tmpCancelSubmitMrRec.strSubmitDept;
                entity.SubmitDoctorId = tmpCancelSubmitMrRec.strSubmitDoctorId;
                entity.SubmitDoctor = tmpCancelSubmitMrRec.strSubmitDoctor;
                entity.CancelSubmitDate = tmpCancelSubmitMrRec.dtCancelSubmitDate;
                entity.Operator = tmpCancelSubmitMrRec.strOperator;

                this.session.Save(entity); ;
                this.session.Flush();
            }

            // The count is the size of the input list, read only after every save and flush has
            // succeeded.
            iReturnValue = clsListCancelSubmitMrRec.Count;

            return iReturnValue;
        }

        /// <summary>
        /// 查询下一个流水号,而后则更新流水表
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int FetchNewCancelSubmitMrRecNo(string strSql)
        {
            // NHibernate's UniqueResult throws when several rows come back, so the SQL must yield
            // at most one row. The scalar is read as decimal and then cast to int, dropping any
            // fractional part.
            Object o = this.session.CreateSQLQuery(strSql).UniqueResult();
            return (int)DataTransactionMethod.TakeUniqueResultTransfer<decimal>(o);
        }

        /// <summary>
        /// 根据给定的查询条件查询撤销提交记录列表信息
        /// </summary>
        /// <param name="strHql">查询条件字符串</param>
        /// <param name="clsListCancelSubmitMrRec">撤销提交记录列表实体类</param>
        /// <returns>int 类型 函数返回检索出的撤销提交记录的数量</returns>
        public int Load(string strHql, ref IHDCancelSubmitMrRecList clsListCancelSubmitMrRec)
        {
            int iReturnValue = 0;

            IQuery q = this.session.CreateQuery(strHql);
            IList<CancelSubmitMrRec> list = q.List<CancelSubmitMrRec>();
            // The ref list is replaced with a fresh instance, so anything the caller passed in is
            // discarded rather than appended to.
            clsListCancelSubmitMrRec = new IHDCancelSubmitMrRecList();

            foreach (CancelSubmitMrRec tmpCancelSubmitMrRec in list)
            {
                IHDCancelSubmitMrRec entity = new IHDCancelSubmitMrRec();
                entity.nSerialNo = (int)tmpCancelSubmitMrRec.SerialNo;
                entity.strPatientId = tmpCancelSubmitMrRec.PatientId;
                entity.nVisitId = (int)tmpCancelSubmitMrRec.VisitId;
                entity.dtVisitDate = tmpCancelSubmitMrRec.VisitDate;
                // VisitType 0 reads back as a clinic visit; any other non-null value, not only 1,
                // reads back as false.
                entity.bIsClinicVisit = tmpCancelSubmitMrRec.VisitType==null ? null : (bool?)(tmpCancelSubmitMrRec.VisitType == 0);
                entity.strInpNo = tmpCancelSubmitMrRec.InpNo;
                entity.strPatientName = tmpCancelSubmitMrRec.PatientName;
                entity.strSubmitDeptCode = tmpCancelSubmitMrRec.SubmitDeptCode;
                entity.strSubmitDept = tmpCancelSubmitMrRec.SubmitDept;
                entity.strSubmitDoctorId = tmpCancelSubmitMrRec.SubmitDoctorId;
                entity.strSubmitDoctor = tmpCancelSubmitMrRec.SubmitDoctor;
                entity.dtCancelSubmitDate = tmpCancelSubmitMrRec.CancelSubmitDate;
                entity.strOperator = tmpCancelSubmitMrRec.Operator;

                clsListCancelSubmitMrRec.Add(entity);
            }

            // The list was created just above, so this count equals the number of rows the query
            // returned.
            iReturnValue = clsListCancelSubmitMrRec.Count;

            return iReturnValue;
        }
    }
}
