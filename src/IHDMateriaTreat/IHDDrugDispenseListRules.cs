/*
 * Drug dispensing searches, by the department that placed the order or by patient ID. The
 * constructor creates its own validator and DAO on the given session, so the object is ready to
 * use straight away. Each search gets an error message from the validator and throws when the
 * message is not empty. It then builds HQL from a numbered template through IHDFormatSQL.FormatSQL
 * and appends optional filters for the search value, the dispensing time range and the drug name.
 * Next it clears the caller's list, runs the query and maps each object[] row by position into
 * IHDDrugDispense. It returns the list count. Any failure, including a validation failure, is
 * logged and rethrown as CIHDDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EMRS.DataModel;
using ModelMapping;
using System.Collections;

namespace DataDeal.IHDMateriaTreat
{
    /// <summary>
    /// 医嘱发药信息检索Rules层
    /// </summary>
    public class IHDDrugDispenseListRules : CIHDDBBase
    {
        /// <summary>
        /// Created in the constructor from the session passed in, so the queries here run on that
        /// session.
        /// </summary>
        private IIHDDrugDispenseListDAO idao;
        /// <summary>
        /// Built here, not injected. Its methods return an error message that is empty when the
        /// input is acceptable.
        /// </summary>
        private IHDDrugDispenseListValidate vaildate;
        public IHDDrugDispenseListRules(NHibernate.ISession session)
        {
            vaildate = new IHDDrugDispenseListValidate();
            idao = new IHDDrugDispenseListDAO(session);
        }

        #region 药品发药情况查询

        /// <summary>
        /// 根据科室接收者查询病人发药信息列表
        /// </summary>
        /// <param name="clsDrugDispenseQry">不能为空。clsDrugDispenseQry类的strOrderByDeptCode属性不能为空,执行科室编码。</param>
        /// <param name="clsListDrugDispense">返回列表信息的EMRS.DataModel.IHDDrugDispenseList对象</param>
        /// <returns>返回查询到的记录数</returns>
        public int SearchDrugDispenseListByDept(IHDDrugDispenseQuery clsDrugDispenseQry, ref IHDDrugDispenseList clsListDrugDispense)
        {
            int ret = 0;
            try
            {
                // A non-empty message becomes the text of CIHDDBInvalidParamExp. Because this is
                // inside try, the exception reaches the caller wrapped in CIHDDBException.
                string strInvalidMsg = vaildate.SearchDrugDispenseListByDeptValidate(clsDrugDispenseQry, clsListDrugDispense);
                if (!string.IsNullOrEmpty(strInvalidMsg))
                {
                    throw new CIHDDBInvalidParamExp(strInvalidMsg);
                }

                //添加查询条件
                StringBuilder strHql = new StringBuilder();
                // After formatting, DrugDispenseRec m is joined to DrugDict n on drug code, spec
                // and units. It is joined to Orders x on patient, visit, order number and
                // sub-number, and to PatMasterIndex y on patient ID. The eleven selected columns
                // give the row indexes read below.
                string strHqlSelect = "SELECT {0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10} FROM {11},{12},{13},{14} WHERE {3} ={15} and {4}={16} and {5}={17} and {2}={18} and {19}={20} and {21}={22} and {23}={24} and {2}={25}";
                strHql.Append(IHDFormatSQL.FormatSQL(strHqlSelect, "n.DrugName", "m.Id.DispensingDateTime", "m.Id.PatientId", "m.DrugCode",
                    "m.DrugSpec", "m.DrugUnits", "m.DispenseAmount", "m.DispensingProvider", "m.OrderedBy", "x.RepeatIndicator", "y.Name",
                    "DrugDispenseRec m", "DrugDict n", "Orders x", "PatMasterIndex y", "n.Id.DrugCode", "n.Id.DrugSpec", "n.Units",
                    "x.Id.PatientId", "m.Id.VisitId", "x.Id.VisitId", "m.Id.OrderNo", "x.Id.OrderNo", "m.Id.OrderSubNo", "x.Id.OrderSubNo", "y.PatientId"));
                //添加查询条件:科室、开始日期、结束日期、药品名
                if (clsDrugDispenseQry.strOrderByDeptCode != null && clsDrugDispenseQry.strOrderByDeptCode != string.Empty)
                {
                    // The department filter is applied to m.OrderedBy, with quotes doubled. It is
                    // skipped when the code is null or empty.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "m.OrderedBy", EscapeHqlValue(clsDrugDispenseQry.strOrderByDeptCode) }));
                }

                //添加查询条件：发药时间范围：发药日期
                String dtStartTime;
                if (clsDrugDispenseQry.dtStartDate.HasValue)
                {
                    // The text produced by DATE_TIME_FORMAT has to match the to_date mask
                    // 'yyyy-MM-dd hh24:mi:ss' in the same clause, or the database cannot parse it.
                    dtStartTime = clsDrugDispenseQry.dtStartDate.Value.ToString(DATE_TIME_FORMAT);
                    // The start bound uses >=, so a record dispensed exactly at the start time is
                    // included.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStartTime + "','yyyy-MM-dd hh24:mi:ss')", "m.Id.DispensingDateTime"));
                }

                String dtEndTime;
                if (clsDrugDispenseQry.dtEndDate.HasValue)
                {
                    dtEndTime = clsDrugDispenseQry.dtEndDate.Value.ToString(DATE_TIME_FORMAT);
                    // The end bound uses <, so a record dispensed exactly at the end time is
                    // excluded. Either bound can be left out on its own.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}<to_date('" + dtEndTime + "','yyyy-MM-dd hh24:mi:ss')", "m.Id.DispensingDateTime"));
                }
                if (clsDrugDispenseQry.strDrugName != null && clsDrugDispenseQry.strDrugName != string.Empty)
                {
                    // The drug name must match exactly, since it uses = and not a pattern.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "n.DrugName", EscapeHqlValue(clsDrugDispenseQry.strDrugName) }));
                }
                //根据查询条件，进行查询
                clsListDrugDispense.Clear();
                IList lisTemp = idao.SearchDrugDispenseListByDept(strHql.ToString());
                // Every row is an object[] whose indexes follow the select order: 0 drug name, 1
                // dispensing time, and so on up to 10, the patient name.
                foreach (object[] objs in lisTemp)
                {
                    IHDDrugDispense clsDrugDispense = new IHDDrugDispense();
                    clsDrugDispense.strDrugName = DataTransactionMethod.GetStrValue(objs[0]);
                    clsDrugDispense.dtDispensaryDatetime = DataTransactionMethod.GetDateTimeValue(objs[1]);
                    clsDrugDispense.strPatientId = DataTransactionMethod.GetStrValue(objs[2]);
                    clsDrugDispense.strDrugCode = DataTransactionMethod.GetStrValue(objs[3]);
                    clsDrugDispense.strDrugSpec = DataTransactionMethod.GetStrValue(objs[4]);
                    clsDrugDispense.strDrugUnits = DataTransactionMethod.GetStrValue(objs[5]);
                    // The dispensed amount is read through GetIntValue, so it is stored as an int.
                    clsDrugDispense.nDispensaryAmount = DataTransactionMethod.GetIntValue(objs[6]);
                    clsDrugDispense.strDispensaryProvider = DataTransactionMethod.GetStrValue(objs[7]);
                    clsDrugDispense.strOrderedby = DataTransactionMethod.GetStrValue(objs[8]);
                    // The repeat indicator column is read as an int and then converted to
                    // IHDEnumOrderRepeatIndicator.
                    clsDrugDispense.eRepeatIndicator = (IHDEnumOrderRepeatIndicator?)DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetIntValue(objs[9]));
                    clsDrugDispense.strPatientName = DataTransactionMethod.GetStrValue(objs[10]);
                    clsListDrugDispense.Add(clsDrugDispense);
                }
                ret = clsListDrugDispense.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return ret;
        }

        /// <summary>
        /// 根据病人ID查询病人发药信息列表
        /// </summary>
        /// <param name="clsDrugDispenseQry">不能为空。</param>
        /// <param name="clsListDrugDispense">返回列表信息的EMRS.DataModel.IHDDrugDispenseList对象</param>
        /// <returns>返回查询到的记录数</returns>
        public int SearchDrugDispenseListByPID(IHDDrugDispenseQuery clsDrugDispenseQry, ref IHDDrugDispenseList clsListDrugDispense)
        {
            int ret = 0;
            try
            {
                // The same message-based check as the department search, with the rules for a
                // patient ID search.
                string strInvalidMsg = vaildate.SearchDrugDispenseListByPIDValidate(clsDrugDispenseQry, clsListDrugDispense);
                if (!string.IsNullOrEmpty(strInvalidMsg))
                {
                    throw new CIHDDBInvalidParamExp(strInvalidMsg);
                }

                //添加查询条件
                StringBuilder strHql = new StringBuilder();
                // Only the dispense record and the drug dictionary are joined, on code, spec and
                // units. Rows here have eight columns and no repeat indicator or patient name.
                string strHqlSelect = "SELECT {0},{1},{2},{3},{4},{5},{6},{7} FROM {8},{9} WHERE {3} ={10} and {4}={11} and {5}={12}";
                strHql.Append(IHDFormatSQL.FormatSQL(strHqlSelect, "n.DrugName", "m.Id.DispensingDateTime", "m.Id.PatientId", "m.DrugCode",
                    "m.DrugSpec", "m.DrugUnits", "m.DispenseAmount", "m.DispensingProvider", "DrugDispenseRec m", "DrugDict n", "n.Id.DrugCode", "n.Id.DrugSpec", "n.Units"));

                //添加查询条件:病人ID、开始日期、结束日期、药品名
                if (clsDrugDispenseQry.strPatientID != null && clsDrugDispenseQry.strPatientID != string.Empty)
                {
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "m.Id.PatientId", EscapeHqlValue(clsDrugDispenseQry.strPatientID) }));
                }

                //添加查询条件：发药时间范围：发药日期
                String dtStartTime;
                if (clsDrugDispenseQry.dtStartDate.HasValue)
                {
                    dtStartTime = clsDrugDispenseQry.dtStartDate.Value.ToString(DATE_TIME_FORMAT);
                    // The start bound is inclusive, as in the department search.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + dtStartTime + "','yyyy-MM-dd hh24:mi:ss')", "m.Id.DispensingDateTime"));
                }

                String dtEndTime;
                if (clsDrugDispenseQry.dtEndDate.HasValue)
                {
                    dtEndTime = clsDrugDispenseQry.dtEndDate.Value.ToString(DATE_TIME_FORMAT);
                    // The end bound is exclusive, as in the department search.
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}<to_date('" + dtEndTime + "','yyyy-MM-dd hh24:mi:ss')", "m.Id.DispensingDateTime"));
                }
                if (clsDrugDispenseQry.strDrugName != null && clsDrugDispenseQry.strDrugName != string.Empty)
                {
                    strHql.Append(IHDFormatSQL.FormatSQL(" and {0}='{1}'", new object[] { "n.DrugName", EscapeHqlValue(clsDrugDispenseQry.strDrugName) }));
                }
                //根据查询条件，进行查询
                clsListDrugDispense.Clear();
                IList lisTemp = idao.SearchDrugDispenseListByPID(strHql.ToString());
                // Rows follow the eight-column select order, indexes 0 to 7.
                foreach (object[] objs in lisTemp)
                {
                    IHDDrugDispense clsDrugDispense = new IHDDrugDispense();
                    clsDrugDispense.strDrugName = DataTransactionMethod.GetStrValue(objs[0]);
                    clsDrugDispense.dtDispensaryDatetime = DataTransactionMethod.GetDateTimeValue(objs[1]);
                    clsDrugDispense.strPatientId = DataTransactionMethod.GetStrValue(objs[2]);
                    clsDrugDispense.strDrugCode = DataTransactionMethod.GetStrValue(objs[3]);
                    clsDrugDispense.strDrugSpec = DataTransactionMethod.GetStrValue(objs[4]);
                    clsDrugDispense.strDrugUnits = DataTransactionMethod.GetStrValue(objs[5]);
                    clsDrugDispense.nDispensaryAmount = DataTransactionMethod.GetIntValue(objs[6]);
                    clsDrugDispense.strDispensaryProvider = DataTransactionMethod.GetStrValue(objs[7]);
                    clsListDrugDispense.Add(clsDrugDispense);

                }
                ret = clsListDrugDispense.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so filter values stay inside their HQL literals. Null stays null.
        /// </summary>
        private static string EscapeHqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
