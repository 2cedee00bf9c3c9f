/*
 * Checks a query object, forwards it to the DAO given at construction and replaces the caller's
 * list with the DAO's result, returning its size. Every error, the parameter checks included, is
 * logged and rethrown wrapped in CIHDDBException.
 */
using System;

using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDCaseHistory
{
    public class InHospitalPatMRListRule : CIHDDBBase, IInHospitalPatMRListRule
    {
        private IInHospitalPatMRListDAO _dao = null;

        public InHospitalPatMRListRule(IInHospitalPatMRListDAO dao) 
        { 
            _dao = dao;  
        }

        public int GetInHospitalPatMR(IHDInHospitalMRQry clsInHospitalMRQry, ref IHDMRInfoList clsListMRInfo)
        {
            int iResult = 0;
            try
            {
                if (clsInHospitalMRQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsOnLineRecordQry");
                }
                // The query needs at least one department code or a non-empty requesting doctor
                // ID; either one alone is enough.
                if ((clsInHospitalMRQry.strListDeptCode == null || clsInHospitalMRQry.strListDeptCode.Count == 0)
                    && (clsInHospitalMRQry.strRequestDoctorID == null || clsInHospitalMRQry.strRequestDoctorID == string.Empty))
                {
                    throw new CIHDDBInvalidParamExp("clsOnLineRecordQry.strDeptCode and clsInHospitalMRQry.strRequestDoctorID");
                }
                if (clsListMRInfo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListMRInfo");
                }
                // The caller's list is cleared, and then the ref parameter is pointed at the list
                // the DAO returns. Any other reference to the old list therefore sees it empty.
                clsListMRInfo.Clear();
                clsListMRInfo = _dao.GetInHospitalPatMR(clsInHospitalMRQry);
                iResult = clsListMRInfo.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iResult;
        }
        
    }
}
