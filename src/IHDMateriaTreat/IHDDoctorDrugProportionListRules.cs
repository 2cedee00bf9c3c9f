/*
 * Builds a query that totals drug charges, total charges and two cost-minus-charge differences for
 * each doctor over a period, limited to doctors whose user record is in a given department. It
 * then copies each result row into the caller's list. The constructor creates a validator and a
 * DAO over the given NHibernate session. The search method runs in this order: validate, assemble
 * the query in three appended pieces, clear the output list, run the query, map the rows, and
 * return the count.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;
using System.Collections;

namespace DataDeal.IHDMateriaTreat
{
    public class IHDDoctorDrugProportionListRules : CIHDDBBase
    {
        IIHDDoctorDrugProportionListDAO idao = null;
        IHDDoctorDrugProportionListValidate vaildate;
        public IHDDoctorDrugProportionListRules(ISession session)
        {
            vaildate = new IHDDoctorDrugProportionListValidate();
            idao = new IHDDoctorDrugProportionListDAO(session);
        }

        public int SearchDoctorDrugProportion(IHDDoctorDrugProportionQry clsDoctorDrugProportionQry, ref IHDDoctorDrugProportionList clsListDoctorDrugProportion)
        {
            int iRet = 0;
            try
            {
                //验证参数
                string strResult = vaildate.SearchDoctorDrugProportionValidate(clsDoctorDrugProportionQry, clsListDoctorDrugProportion);
                if(!string.IsNullOrEmpty(strResult))
                {
                    // A validation message is thrown here, but the catch below still logs it and
                    // rethrows it wrapped in CIHDDBException.
                    throw new CIHDDBInvalidParamExp(strResult);
                }
                //查询语句
                string strQuerySQL = "SELECT {0}, sum({1}) , sum({2}) , sum({3}) - sum({1}) , sum({4}) - sum({2})  FROM {5} WHERE";
                // 组合查询语句
                string strRetQuerySQL = IHDFormatSQL.FormatSQL(strQuerySQL,
                        "m.Id.Doctor",
                        "m.DrugCharges",
                        "m.TotalCharges",
                        "m.DrugCosts",
                        "m.TotalCosts",
                        "QueryDoctorDrug m");
                //时间范围                        
                strQuerySQL = " {0} >= to_date('" + clsDoctorDrugProportionQry.dtFrom.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') AND {0} <= to_date('" + clsDoctorDrugProportionQry.dtTo.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                // Both bounds are inclusive, and both compare m.Id.YearMonth. The text that
                // DATE_TIME_FORMAT produces has to match the 'yyyy-MM-dd hh24:mi:ss' mask given to
                // to_date.
                strRetQuerySQL += IHDFormatSQL.FormatSQL(strQuerySQL,"m.Id.YearMonth");
                //科室
                strQuerySQL = " AND {0} IN (SELECT {1} FROM {2} WHERE {3} = '{4}') GROUP BY {0}";
                // Single quotes in the department code are doubled so the value stays inside its
                // quoted literal, and a null code is passed through as null. GROUP BY doctor gives
                // one row per doctor.
                strRetQuerySQL += IHDFormatSQL.FormatSQL(strQuerySQL,
                    "m.Id.Doctor",
                    "n.UserName",
                    "Users n",                    
                    "n.UserDept",
                    clsDoctorDrugProportionQry.strDeptCode == null ? null : clsDoctorDrugProportionQry.strDeptCode.Replace("'", "''"));               
                //清空类
                clsListDoctorDrugProportion.Clear();
                IList listTemp = idao.SearchDoctorDrugProportion(strRetQuerySQL);
                // Columns follow the SELECT order. Column 3 is summed DrugCosts minus summed
                // DrugCharges, and column 4 is summed TotalCosts minus summed TotalCharges. A null
                // sum leaves that field at its default.
                foreach(object[] item in listTemp)
                {
                    IHDDoctorDrugProportion clsDoctorDrugProportion = new IHDDoctorDrugProportion();                   
                    clsDoctorDrugProportion.strDoctorName = DataTransactionMethod.GetStrValue(item[0]);                    
                    if (item[1] != null)
                    {
                        clsDoctorDrugProportion.dDrugCharges = DataTransactionMethod.GetDoubleValue(item[1]);
                    }
                    if (item[2] != null)
                    {
                        clsDoctorDrugProportion.dCharges = DataTransactionMethod.GetDoubleValue(item[2]);
                    }
                    if (item[3] != null)
                    {
                        clsDoctorDrugProportion.dDrugCosts = DataTransactionMethod.GetDoubleValue(item[3]);
                    }
                    if (item[4] != null)
                    {
                        clsDoctorDrugProportion.dCosts = DataTransactionMethod.GetDoubleValue(item[4]);
                    }
                    clsListDoctorDrugProportion.Add(clsDoctorDrugProportion);
                }             
                // Returns the number of doctor rows, which is zero when no doctor matches.
                iRet = clsListDoctorDrugProportion.Count;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRet;
        }       
    }
}
