/*
 * Fetches the list of newly admitted inpatients that match a query through the injected DAO, and
 * returns how many were found.
 */
using System;
using EMRS.DataModel;
using ModelMapping;
using DataDeal.IHDCaseHistory;

namespace DataDeal.LANNEVELCaseHistory
{
    public class NewInPatsListRule : CIHDDBBase, INewInPatsListRule
    {
        INewInPatsListDAO _dao = null;

        public NewInPatsListRule(INewInPatsListDAO dao)
        {
            _dao = dao;
        }

        public int GetNewInPats(IHDNewInPatsQry clsNewInPatsQry, ref IHDInPatBasicInfoList clsListInPatBasicInfo)
        {
            int nRet = 0;
            try
            {
                if(clsNewInPatsQry==null)
                {
                    throw new CIHDDBInvalidParamExp("clsNewInPatsQry");
                }

                // The list must be non-null on entry even though the DAO result replaces it; a
                // null list is logged and rethrown wrapped in CIHDDBException.
                if(clsListInPatBasicInfo==null)
                {
                    throw new CIHDDBInvalidParamExp("clsListInPatBasicInfo");
                }

                clsListInPatBasicInfo = this._dao.GetNewInPats(clsNewInPatsQry);

                // The return value is the record count, so zero means no match.
                nRet = clsListInPatBasicInfo.Count;

            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRet;
        }
    }
}
