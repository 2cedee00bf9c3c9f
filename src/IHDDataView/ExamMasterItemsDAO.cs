/*
 * Maps ExamMasterItems entities, selected by a caller-supplied HQL query, into a new EMRS exam
 * master item list. Each entity becomes one IHDExamMasterItems: numeric fields are narrowed to
 * long or double, and the result status is converted to an enum. Returns the number of items
 * produced.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using System.Collections;
using ModelMapping;

namespace DataDeal.IHDDataView
{
    /// <summary>
    /// 检查检验主项目
    /// </summary>
    public class ExamMasterItemsDAO : BaseDAO
    {
        public ExamMasterItemsDAO(ISession session)
            : base(session)
        { }

        /// <summary>
        /// 检查检验主项目
        /// </summary>
        /// <param name="strHql">检查检验主项目HQL</param>
        /// <param name="clsPatExamMasterItemsList">检查检验主项目</param>
        /// <returns>
        /// 执行成功返回大于0的数，失败返回0
        /// </returns>
        public int Load(string strHql, ref EMRS.DataModel.IHDExamMasterItemsList clsPatExamMasterItemsList)
        {
            int nRecords = 0;
            IQuery query = this.session.CreateQuery(strHql);
            // List<ExamMasterItems> needs every row to be that entity type, so the HQL must select
            // whole entities.
            IList<ExamMasterItems> list = query.List<ExamMasterItems>();
            // The ref parameter is given a new list, so any list the caller passed in is dropped
            // rather than cleared, and the caller's variable points to the new list afterwards.
            clsPatExamMasterItemsList = new EMRS.DataModel.IHDExamMasterItemsList();
            foreach (ExamMasterItems examMasterInstance in list)
            {
                EMRS.DataModel.IHDExamMasterItems clsPatExamMasterItems = new EMRS.DataModel.IHDExamMasterItems();
                // Nullable casts keep missing serial numbers and costs as null.
                clsPatExamMasterItems.lSerialNo = (long?)examMasterInstance.SerialNo;
                clsPatExamMasterItems.dCosts = (double?)examMasterInstance.Costs;
                clsPatExamMasterItems.dtExamDateTime = examMasterInstance.ExamDateTime;
                clsPatExamMasterItems.dtReportDateTime = examMasterInstance.ReportDateTime;
                clsPatExamMasterItems.dtScheduledDate = examMasterInstance.ScheduledDateTime;
                // The stored status is converted to IHDEnumResultStatus by GetEnumValue, then cast
                // to the nullable enum type.
                clsPatExamMasterItems.eResultStatus = (EMRS.DataModel.IHDEnumResultStatus?)DataTransactionMethod.GetEnumValue<EMRS.DataModel.IHDEnumResultStatus>(examMasterInstance.ResultStatus);
                // Unlike the other numeric fields, a null report number becomes 0 rather than
                // null: null becomes 0L, and 42 becomes 42L.
                clsPatExamMasterItems.lReportNo = (long?)(examMasterInstance.ReportNo ?? 0);
                clsPatExamMasterItems.strExamItem = examMasterInstance.ExamItem;
                clsPatExamMasterItems.strDevice = examMasterInstance.Device;
                clsPatExamMasterItems.strDicomModality = examMasterInstance.DicomModality;
                clsPatExamMasterItems.strExamItemCode = examMasterInstance.ExamItemCode;
                clsPatExamMasterItems.strExamNo = examMasterInstance.ExamNo;
                clsPatExamMasterItems.strExamSubClass = examMasterInstance.ExamSubClass;
                clsPatExamMasterItems.strNotice = examMasterInstance.Notice;
                clsPatExamMasterItems.strPatientLocalID = examMasterInstance.PatientLocalId;
                clsPatExamMasterItems.strReporter = examMasterInstance.Reporter;
                clsPatExamMasterItems.strTechnician = examMasterInstance.Technician;
                clsPatExamMasterItems.strVerifier = examMasterInstance.Verifier;
                clsPatExamMasterItems.strItemID = examMasterInstance.ItemId;
                clsPatExamMasterItemsList.Add(clsPatExamMasterItems);                
                
            }
            // Equals the number of entities the query returned.
            nRecords = clsPatExamMasterItemsList.Count;
            return nRecords;
        }
    }
}
