/*
 * Turns rows of an HQL projection into IHDExamRecord entries, replacing the caller's list through
 * ref and returning how many entries were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using EMRS.DataModel;

namespace DataDeal.IHDDataView
{
    public class IHDExamRecordDAO : BaseDAO
    {
        public IHDExamRecordDAO(ISession session)
            : base(session)
        {

        }     

          public int Load(string strHql,ref IHDExamRecordList clsListExamRecord)
        {    
            int nTotalCount=0;
            IList list = session.CreateQuery(strHql).List();
            clsListExamRecord = new IHDExamRecordList();
            // Each row arrives as an array of columns, which the HQL must select in this order:
            // exam ID, exam class, exam date, exam item, data type; a column of any other type
            // becomes null through as.
            foreach (IList item in list)
            {               
               string strID = item[0] as string;
               string strExamClass=item[1] as string; 
               System.DateTime? dtExamDate=item[2] as System.DateTime?;
               string strExamItem = item[3] as string; 
               string strExamDataType= item[4] as string;

               
                IHDExamRecord clsExamRecord = new IHDExamRecord();
                clsExamRecord.strExamID = strID; 
                clsExamRecord.strExamCLASS = strExamClass; 
                clsExamRecord.dtExamDate = dtExamDate;
                clsExamRecord.strExamItem = strExamItem; 
                clsExamRecord.strExamDataType = strExamDataType;
                clsListExamRecord.Add(clsExamRecord);
                
            }

            nTotalCount= clsListExamRecord.Count;
            return nTotalCount;

        }
    }
}
