using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class ExamMasterItemDataDAO:BaseDAO
    {
        public ExamMasterItemDataDAO(ISession session)
            : base(session)
        {

        }

        public int Load(string strHql, ref IHDExamMasterItemDataList clsListExamMasterItemData)
        {
            int nTotalCount = 0;
            IQuery query = session.CreateQuery(strHql);

            IList<ModelMapping.ExamMasterItemData> list = query.List<ModelMapping.ExamMasterItemData>();

            clsListExamMasterItemData = new IHDExamMasterItemDataList();

            foreach (ModelMapping.ExamMasterItemData item in list)
            {
                IHDExamMasterItemData clsExamMasterItemData = new IHDExamMasterItemData();

                clsExamMasterItemData.strDataType=item.DataType;
                clsExamMasterItemData.strDicomModality=item.DicomModality;
                clsExamMasterItemData.strExamNo=item.ExamNo;
                clsExamMasterItemData.strFirstMediaType=item.FirstMedia;
                clsExamMasterItemData.strFirstPath=item.FirstPath;
                clsExamMasterItemData.strPatientLocalID=item.PatientLocalId;
                clsExamMasterItemData.strSecondMediaType=item.SecondMedia;
                clsExamMasterItemData.strSecondPath=item.SecondPath;
                clsExamMasterItemData.lSerialNo=(long)item.SerialNo;

                clsListExamMasterItemData.Add(clsExamMasterItemData);
            }

            nTotalCount=clsListExamMasterItemData.Count ;

            return nTotalCount;
            
        }
   
    }
}
