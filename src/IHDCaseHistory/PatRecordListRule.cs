/*
 * Validates patient record queries and forwards them to the injected IPatRecordListDAO, which does
 * the counting and searching. Each method checks its arguments inside the try, so a bad argument
 * is logged and reaches the caller as a CIHDDBException wrapping the CIHDDBInvalidParamExp.
 */
using System;
using ModelMapping;
using EMRS.DataModel;
namespace DataDeal.IHDCaseHistory
{
    public class PatRecordListRule : CIHDDBBase, IPatRecordListRule
    {
        //数据源类
        IPatRecordListDAO _dao = null;

        public PatRecordListRule(IPatRecordListDAO dao)
        {
            _dao = dao;
        }

        public int SearchPatRecordCount(IHDPatRecordQry clsPatRecQry, ref int nCount)
        {

            int nRecord = 0;

            try
            {
                if (clsPatRecQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatRecQry");
                }

                nCount = _dao.SearchPatRecordCount(clsPatRecQry);
                // nCount keeps the DAO's raw value while the return value is clamped at zero; a
                // DAO result of -1 leaves nCount at -1 and returns 0.
                nRecord = nCount > 0 ? nCount : 0;//病人病历数
            }
            catch (Exception ex)
            {
                AddLog(ex);    //记录Log
                throw new CIHDDBException(ex);
            }

            return nRecord;//获取病人病历列表的记录数
        }

        public int SearchPatRecord(int nPageIndex, int nPageSize, int nRecordCount, ref int nPageCount,
           IHDPatRecordQry clsPatRecQry, ref EMRS.DataModel.IHDPatRecordList clsListPatRecord)
        {
            int nRecord = 0;

            try
            {
                if (clsPatRecQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatRecQry");
                }

                // The list must be non-null even though the DAO's result replaces it; the caller
                // sees the new list through the ref argument.
                if (clsListPatRecord == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatRecord");
                }

                // The paging values pass straight to the DAO, which also sets nPageCount; the
                // return is the number of records in the page that comes back.
                clsListPatRecord = _dao.SearchPatRecord(nPageIndex,nPageSize,nRecordCount,ref nPageCount, clsPatRecQry);
                nRecord = clsListPatRecord.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRecord;//获取病人病历列表的记录
        }

        public int SearchPatRecord(IHDPatRecordQry clsPatRecQry,
            ref EMRS.DataModel.IHDPatRecordList clsListPatRecord)
        {
            int nRecord = 0;

            try
            {
                if (clsPatRecQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsPatRecQry");
                }

                if (clsListPatRecord == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListPatRecord");
                }

                // Same as the paged search, but the DAO returns every matching record in one list.
                clsListPatRecord = _dao.SearchPatRecord(clsPatRecQry);
                nRecord = clsListPatRecord.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRecord;//获取病人病历列表的记录
        }
    }
}
