/*
 * Queries today's clinic labels for one department by joining Clinic_Index with Clinic_Schedule,
 * then passes the SQL to IHDClinicIndexDAO. The validator from SetValidate runs before the try
 * block, so bad parameters surface as CIHDDBInvalidParamExp. Query failures are logged and wrapped
 * in CIHDDBException instead.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDClinicIndexRules : CIHDDBBase, IValidatenable<IHDClinicIndexValidate>
    {
        private IHDClinicIndexDAO clsDAO;
        private IHDClinicIndexValidate clsValidate;
        
        public IHDClinicIndexRules(IHDClinicIndexDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(IHDClinicIndexValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        //根据科室查询时间段号列表信息
        public int GetClinicIndexInfo(string strDeptCode, ref IHDClinicIndexList clsListClinicIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(strDeptCode)) throw new CIHDDBInvalidParamExp("strDeptCode");
            if (clsValidate.NullValueOfValidate(clsListClinicIndexInfo)) throw new CIHDDBInvalidParamExp("clsListClinicIndexInfo");
        
            int nResult = 0;
            try
            {
                // A schedule row must share the clinic label and carry today's day number from
                // Oracle's to_char(sysdate, 'D'). distinct collapses repeated label, department
                // and time-description triples, and results are ordered by label.
                string strSQL = "select distinct {0},{1},{2} from {3},{4} where {5}={6} and {7}= (select to_char(sysdate, 'D') from dual) and {8}='{9}' order by {10}";
                // Quotes in the department code are doubled so the value stays inside its
                // single-quoted literal.
                strSQL = IHDFormatSQL.FormatSQL(
                    strSQL,
                    "T1.Clinic_Label",
                    "T1.Clinic_Dept",
                     "T2.Time_Desc",
                    "Clinic_Schedule T2",
                    "Clinic_Index T1",
                    "T1.Clinic_Label",
                    "T2.Clinic_Label",
                    "T2.Day_Of_Week",
                    "T1.Clinic_Dept",
                    strDeptCode.Replace("'", "''"),
                    "T1.Clinic_Label"
                    );

                nResult = clsDAO.Load(strSQL, ref clsListClinicIndexInfo);
             }
             catch (Exception ex)
             {
                AddLog(ex);
                throw new CIHDDBException(ex);
             }
             return nResult;
        } 
    }
}
