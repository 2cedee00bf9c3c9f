/*
 * Reads, writes and deletes a patient's vital-sign records by building HQL-style query text over
 * the VitalSignsRec entity and passing it to the VitalSignsRecDAO. Loaded entities are converted
 * into IHDVitalSignsRec objects for callers. The constructor takes the DAO, but every data method
 * also uses the validator, so SetValidate must be called before any other method. Query methods
 * clear the caller's list, fill it and return its count, while write and lookup methods return 1,
 * 0 or the DAO's own result. Each data method logs any exception, including its own parameter
 * errors, and rethrows it wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using EMRS.DataModel;
using NHibernate.Criterion;
using ModelMapping;
using System.Configuration;
using static DataDeal.LANNEVELFormatSQL;

namespace DataDeal.IHDNurseTreat
{
    public  class VitalSignsRecRules : CIHDDBBase,IValidatenable<VitalSignsRecValidate>
    {
        /// <summary>
        /// Set once in the constructor; every load, merge, update and delete goes through it.
        /// </summary>
        private VitalSignsRecDAO clsDAO;
        /// <summary>
        /// Null until SetValidate runs. Its NullValueOfValidate decides every parameter rejection
        /// and whether each optional filter is applied. A data call made before SetValidate fails
        /// inside its try block and reaches the caller wrapped in CIHDDBException.
        /// </summary>
        private VitalSignsRecValidate clsValidate;

        /// <summary>
        /// The validator is not set here; SetValidate supplies it separately.
        /// </summary>
        public VitalSignsRecRules(VitalSignsRecDAO classDA0)
        {
            this.clsDAO = classDA0;
        }

        public void SetValidate(VitalSignsRecValidate validateClass)
        {
            // Replaces any earlier validator, and all later calls use this one.
            this.clsValidate = validateClass;

        }



        /// <summary>
        /// Shorthand that leaves the hospital id unset, for callers that only need patient, visit
        /// and sign data.
        /// </summary>
        private IHDVitalSignsRec CoverEntityToIHD(string strPatientId, int? nVisitId, VitalSignsRec vitalSREntity)
        {
            return CoverEntityToIHD(strPatientId, nVisitId, null, vitalSREntity);
        }

        /// <summary>
        /// Builds the caller-facing record from a loaded entity. Patient and visit come from the
        /// arguments rather than the entity, so the values a caller passes are the ones stamped on
        /// every row. Time point, sign name, recording date, value and units are read from the
        /// entity through the DataTransactionMethod helpers. The hospital id is copied only when
        /// the validator does not treat it as null; otherwise it is left unset.
        /// </summary>
        private IHDVitalSignsRec CoverEntityToIHD(string strPatientId, int? nVisitId, string strHospitalId, VitalSignsRec vitalSREntity)
        {
            IHDVitalSignsRec clsVitalSignsRec = new IHDVitalSignsRec();
   
            clsVitalSignsRec.dtTimePoint = DataTransactionMethod.GetDateTimeValue(vitalSREntity.Id.TimePoint);

            clsVitalSignsRec.strVitalSigns = DataTransactionMethod.GetStrValue(vitalSREntity.Id.VitalSigns);
            clsVitalSignsRec.dVitalSignsValues = DataTransactionMethod.GetDoubleValue(vitalSREntity.VitalSignsValues);
            clsVitalSignsRec.strUnits  = DataTransactionMethod.GetStrValue(vitalSREntity.Units);

            clsVitalSignsRec.strPatientID = strPatientId;
            clsVitalSignsRec.nVisitID = nVisitId;
            clsVitalSignsRec.dtRecodingDate = DataTransactionMethod.GetDateTimeValue(vitalSREntity.Id.RecordingDate);
            if (!clsValidate.NullValueOfValidate(strHospitalId))
            {
                clsVitalSignsRec.strHospitalID = strHospitalId;
            }

            return clsVitalSignsRec;
        }

        /// <summary>
        /// Reverse of CoverEntityToIHD, used only by InsertPatVitalSignsRec. It reads .Value from
        /// the nullable visit id, recording date and time point, which throws
        /// InvalidOperationException if any of them is null, so the insert checks those fields with
        /// the validator before calling this. The hospital id is not carried over to the entity.
        /// </summary>
        private VitalSignsRec ConverIHDToEntity(IHDVitalSignsRec clsVitalSignsRec)
        {
            VitalSignsRec entity = new VitalSignsRec();
            // The key object has to be attached first, because the following lines write the key
            // fields through entity.Id.
            VitalSignsRecId id = new VitalSignsRecId();
            entity.Id = id;
            entity.Id.PatientId = clsVitalSignsRec.strPatientID;
            entity.Id.VisitId = clsVitalSignsRec.nVisitID.Value;
            entity.Id.RecordingDate= clsVitalSignsRec.dtRecodingDate.Value;
           
            entity.Id.TimePoint = clsVitalSignsRec.dtTimePoint.Value;
            entity.Id.VitalSigns = clsVitalSignsRec.strVitalSigns;
            entity.VitalSignsValues = DataTransactionMethod.GetDecimalValue(clsVitalSignsRec.dVitalSignsValues);
            entity.Units = clsVitalSignsRec.strUnits;
            return entity;
        }

        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        private static string EscapeSQL(string strValue)
        {
            // Doubling each quote keeps a value inside its quoted literal: a'b becomes a''b, which
            // the query reads back as a'b. A null input is returned as null.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 根据患者ID、就诊次数及日期范围查询生命体征记录
        /// </summary>
        /// <param name="strPatientId">患者ID</param>
        /// <param name="nVisitId">就诊次数</param>
        /// <param name="dtStartDate">起始日期</param>
        /// <param name="dtEndDate">终止日期</param>
        /// <param name="clsListVitalSignsRec">生命体征记录集合</param>
        /// <returns>记录条数</returns>
        public int GetPatVitalSignsRecList(string strPatientId, int nVisitId, DateTime dtStartDate, DateTime dtEndDate, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            // Uses the given start and end times exactly as passed, inclusive at both ends, with
            // no truncation to whole days. The patient and visit arguments are stamped on every
            // returned row. Because the list is cleared only after the DAO load, a failure while
            // building or loading the query leaves the caller's list untouched.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(nVisitId))
                {
                    throw new CIHDDBInvalidParamExp("nVisitId");
                    
                    
                }

                if (clsValidate.NullValueOfValidate(strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                    
                }

                if (clsValidate.NullValueOfValidate(clsListVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsListVitalSignsRec");
                    
                }

                //where后面的语句
                string strWhere = @"from {0} where {1} =" + "'" + EscapeSQL(strPatientId) + "'" + @" and {2}=" + nVisitId;
                // The fragment carries {0}, {1} and {2} placeholders, and FormatSQL receives the
                // entity alias and property paths for them in that order. The patient id is
                // escaped and quoted, while the visit id is a number and goes in unquoted.
                string strTmp = FormatSQL(strWhere, "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId");

                //起始日期和结束日期，必须有。
                strTmp += FormatSQL(@" and {0}>=to_date(" + "'" + dtStartDate + "','yyyy-MM-dd hh24:mi:ss')" + @"", "T1.Id.RecordingDate");

                // The upper bound uses <=, so a record stamped exactly at dtEndDate is included.
                // The one-day-window queries below use < against the next midnight instead.
                strTmp += FormatSQL(@" and {0}<=to_date(" + "'" + dtEndDate + "','yyyy-MM-dd hh24:mi:ss')" + @"", "T1.Id.RecordingDate");

                
        
                //可选属性字段
                strTmp += FormatSQL(" order by T1.Id.TimePoint,T1.Id.VitalSigns");

               
                IList<VitalSignsRec> lstVitalSigs = clsDAO.Load<VitalSignsRec>(strTmp);
                clsListVitalSignsRec.Clear();
                // Rows are added only when the DAO returns a list the validator accepts; otherwise
                // the cleared list stays empty and the method returns 0.
                if (!clsValidate.NullValueOfValidate(lstVitalSigs))
                {
                    foreach (VitalSignsRec vs in lstVitalSigs)
                    {

                        IHDVitalSignsRec newVS = CoverEntityToIHD(strPatientId, nVisitId, vs);
                        clsListVitalSignsRec.Add(newVS);
                    }
                }
                // The count is taken from the caller's list after filling, which equals the number
                // of converted rows because the list was just cleared.
                nRet = clsListVitalSignsRec.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 根据查询条件查询生命体征记录
        /// </summary>
        /// <param name="clsVitalSignsQry">条件</param>
        /// <param name="clsListVitalSignsRec">生命体征记录集合</param>
        /// <returns>记录条数</returns>
        public int GetPatVitalSignsRecList(IHDVitalSignsQry clsVitalSignsQry, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            // Patient and visit are required. Recording date, sign name and time point each add a
            // filter only when present, so a query carrying just patient and visit returns the
            // whole visit, ordered by time point and then by sign.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsVitalSignsQry))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsQry");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsQry.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsQry.strPatientID");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsQry.nVisitID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsQry.nVisitID");
                }

                if (clsValidate.NullValueOfValidate(clsListVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsListVitalSignsRec");
                }

                //where后面的语句
                string strWhere = @"from {0} where {1} =" + "'" + EscapeSQL(clsVitalSignsQry.strPatientID) + "'" + @" and {2}=" + clsVitalSignsQry.nVisitID;
                string strTmp = FormatSQL(strWhere, "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId");

                if (!clsValidate.NullValueOfValidate(clsVitalSignsQry.dtRecodingDate))
                {
                    
                     // A recording date selects a whole calendar day, and its time part is
                     // ignored. For example, 14:30 on day D gives D 00:00 <= RecordingDate < D+1
                     // 00:00.
                     DateTime start = clsVitalSignsQry.dtRecodingDate.Value.Date;
                     DateTime end = clsVitalSignsQry.dtRecodingDate.Value.Date.AddDays(1);
                    
                    strTmp += FormatSQL(@" and {0}>=to_date(" + "'"+ start + "','yyyy-MM-dd hh24:mi:ss')" + " and {0}<to_date(" + "'" + end + "','yyyy-MM-dd hh24:mi:ss')" + @"", "T1.Id.RecordingDate");
                }

                if (!clsValidate.NullValueOfValidate(clsVitalSignsQry.strVitalSigns))
                {

                    // The sign name is escaped and matched exactly as a quoted literal.
                    strTmp += FormatSQL(@" and {0}={1}", "T1.Id.VitalSigns", "'" + EscapeSQL(clsVitalSignsQry.strVitalSigns) + "'");
                }

                if (!clsValidate.NullValueOfValidate(clsVitalSignsQry.dtTimePoint))
                {
                    // The time point is formatted with DATE_TIME_FORMAT, which must agree with the
                    // yyyy-MM-dd hh24:mi:ss mask given to to_date. The match is exact.
                    strTmp += FormatSQL(@" and {0}=to_date(" + "'" + clsVitalSignsQry.dtTimePoint.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')" + @"", "T1.Id.TimePoint");
                }
        
                //可选属性字段
                strTmp += FormatSQL(" order by T1.Id.TimePoint,T1.Id.VitalSigns");

                // Here the list is cleared before loading, so a DAO failure leaves the caller with
                // an empty list.
                clsListVitalSignsRec.Clear();

                IList<VitalSignsRec> lstVitalSigs = clsDAO.Load<VitalSignsRec>(strTmp);

                if (!clsValidate.NullValueOfValidate(lstVitalSigs))
                {
                    foreach (VitalSignsRec vs in lstVitalSigs)
                    {

                        IHDVitalSignsRec newVS = CoverEntityToIHD(clsVitalSignsQry.strPatientID, clsVitalSignsQry.nVisitID, vs);
                        clsListVitalSignsRec.Add(newVS);
                    }
                }
                nRet = clsListVitalSignsRec.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// Loads every record of one patient over a date range, across all visits. Both bounds are
        /// cut to midnight and the upper one is exclusive: From at 09:00 on day D and To at 18:00
        /// on D+2 give D 00:00 &lt;= RecordingDate &lt; D+2 00:00, which covers days D and D+1
        /// only. Equal From and To dates therefore select no rows. Patient and visit on each row
        /// come from the entity, since one result can span several visits.
        /// </summary>
        public int GetPatVitalSignsRecList(IHDVitalSignsRecQry clsVitalSignsRecQry, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            int nRet = 0;

            try
            {
                //where后面的语句
                string strWhere = @"from {0} where 1=1";

                string strTmp;
                // The base fragment is formatted before the parameters are checked. The "where
                // 1=1" lets every later condition start with "and".
                strTmp = FormatSQL(strWhere, "VitalSignsRec T1");


                if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry))
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry");
                if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry.strPatientId))
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.strPatientId");
                if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry.dtRecordingDateFrom))
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.dtRecordingDateFrom");
                if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry.dtRecordingDateTo))
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.dtRecordingDateTo");

                strTmp += FormatSQL(@" and  {0}={1} ", "T1.Id.PatientId", "'" + EscapeSQL(clsVitalSignsRecQry.strPatientId) + "'");
                
                DateTime detDateFrom = clsVitalSignsRecQry.dtRecordingDateFrom.Value.Date;
                DateTime detDateTo = clsVitalSignsRecQry.dtRecordingDateTo.Value.Date;
                strTmp += FormatSQL(@" and {0}>=to_date(" + "'" + detDateFrom + "','yyyy-MM-dd hh24:mi:ss') and {0}<to_date(" + "'" + detDateTo + "','yyyy-MM-dd hh24:mi:ss') ", "T1.Id.RecordingDate");


                //可选属性字段
                strTmp += FormatSQL(" order by {0},{1}", "T1.Id.TimePoint", "T1.Id.VitalSigns");
                // Cleared before the load, as in the other list queries that follow.
                clsListVitalSignsRec.Clear();
                IList<VitalSignsRec> lstVitalSigs = clsDAO.Load<VitalSignsRec>(strTmp);

                if (!clsValidate.NullValueOfValidate(lstVitalSigs))
                {
                    foreach (VitalSignsRec vs in lstVitalSigs)
                    {

                        IHDVitalSignsRec IHDNewVS = CoverEntityToIHD(vs.Id.PatientId, (int)vs.Id.VisitId,vs);
                        clsListVitalSignsRec.Add(IHDNewVS);
                    }
                }

                nRet = clsListVitalSignsRec.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// Runs one query for several (patient, day) entries joined with or, and also fills the
        /// hospital id. Each entry matches records of that patient whose recording date falls on
        /// the entry's day, from midnight up to the next midnight, in any visit. Every entry must
        /// carry a patient id and a recording date, or the whole call is rejected.
        /// </summary>
        public int GetPatVitalSignsRecList_forEHR(IHDVitalSignsRecQryList clsListVitalSignsRecQry, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            int nRet = 0;
            string strTmp;

            try
            {
                if (clsValidate.NullValueOfValidate(clsListVitalSignsRecQry))
                {
                    throw new CIHDDBInvalidParamExp("clsListVitalSignsRecQry");
                }

                if (clsValidate.NullValueOfValidate(clsListVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsListVitalSignsRec");
                }

                string strWhere = @"from {0} where 1=1";
                
                strTmp = FormatSQL(strWhere, "VitalSignsRec T1");

                string strMutilWhere = null;
                foreach (IHDVitalSignsRecQry clsVitalSignsRecQry in clsListVitalSignsRecQry)
                {
                    if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry))
                        throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry");
                    if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry.strPatientId))
                        throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.strPatientId");
                    if (clsValidate.NullValueOfValidate(clsVitalSignsRecQry.dtRecordingDate))
                        throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.dtRecordingDate");

                    // Opens a parenthesised group for this entry with the escaped patient id. The
                    // group is closed on the next append.
                    strMutilWhere += FormatSQL("({0}={1} ", "T1.Id.PatientId", "'" + EscapeSQL(clsVitalSignsRecQry.strPatientId) + "'");

                    DateTime detDateFrom = clsVitalSignsRecQry.dtRecordingDate.Value.Date;
                    DateTime detDateTo = clsVitalSignsRecQry.dtRecordingDate.Value.Date.AddDays(1);
                    // The first closing parenthesis ends the to_date call, and the second closes
                    // the group opened above. The trailing " or" links this entry to the next one.
                    strMutilWhere += FormatSQL(@" and {0}>=to_date(" + "'" + detDateFrom + "','yyyy-MM-dd hh24:mi:ss') and {0}<to_date(" + "'" + detDateTo + "','yyyy-MM-dd hh24:mi:ss')) or", "T1.Id.RecordingDate");
                }

                if (strMutilWhere.Length > 0)
                {
                    // Drops the three-character " or" left by the last entry. For example, "(A)
                    // or(B) or" becomes "(A) or(B)", which is then wrapped in parentheses and
                    // joined to the base with "and".
                    strMutilWhere = strMutilWhere.Substring(0, strMutilWhere.Length - 3);
                    strTmp = strTmp + " and " + "(" + strMutilWhere + ")";
                }
                

                //可选属性字段
                strTmp += FormatSQL(" order by {0},{1}", "T1.Id.TimePoint", "T1.Id.VitalSigns");
                clsListVitalSignsRec.Clear();
                IList<VitalSignsRec> lstVitalSigs = clsDAO.Load<VitalSignsRec>(strTmp);


                if (!clsValidate.NullValueOfValidate(lstVitalSigs))
                {
                    foreach (VitalSignsRec vs in lstVitalSigs)
                    {

                        // The only caller of the four-argument conversion, so the hospital code
                        // here comes from each entity.
                        IHDVitalSignsRec IHDNewVS = CoverEntityToIHD(vs.Id.PatientId, (int)vs.Id.VisitId,vs.HospitalCode, vs);
                        // Rows whose hospital id is still empty, whether the validator skipped it
                        // or the code was blank, take the LocalHospital entry from appSettings. If
                        // that key is absent, the field is left null.
                        if (string.IsNullOrEmpty(IHDNewVS.strHospitalID))
                        {
                            IHDNewVS.strHospitalID = System.Configuration.ConfigurationManager.AppSettings["LocalHospital"];
                        }
                        clsListVitalSignsRec.Add(IHDNewVS);
                    }
                }

                nRet = clsListVitalSignsRec.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 根据多个患者及就诊次数、日期和体征项目查询生命体征记录
        /// </summary>
        /// <param name="clsVitalSignQry">条件</param>
        /// <param name="clsListVitalSignsRec">生命体征记录集合</param>
        /// <returns>记录条数</returns>
        public int GetPatVitalSignsRecList(IHDVitalSignQry clsVitalSignQry, ref IHDVitalSignsRecList clsListVitalSignsRec)
        {
            // Combines three optional filters: any of the listed patient-visit pairs, one calendar
            // day, and any of the listed sign names. Each filter is left out when its input is
            // null or empty, so a query with none of them set reads every record of the entity.
            // Patient and visit on each row come from the entity, because the rows can span
            // several pairs.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsVitalSignQry))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignQry");
                }

                if (clsValidate.NullValueOfValidate(clsListVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsListVitalSignsRec");
                }

                //where后面的语句
                string strWhere = @"from {0} where 1=1";
                
                string strTmp;
                strTmp=FormatSQL(strWhere, "VitalSignsRec T1");

                string strMutilWhere = null;
                // Each pair appends "(PatientId='...' and VisitId=n) or". An empty patient id is
                // refused explicitly here, in addition to the validator check.
                if (!clsValidate.NullValueOfValidate(clsVitalSignQry.clsListPatientAndVisitId) && clsVitalSignQry.clsListPatientAndVisitId.Count > 0)
                {
                   

                    foreach (IHDPatientAndVisitId clsPatientAndVisit in clsVitalSignQry.clsListPatientAndVisitId)
                    {
                        if (clsValidate.NullValueOfValidate(clsPatientAndVisit))
                            throw new CIHDDBInvalidParamExp("clsVitalSignQry.clsListPatientAndVisitId");
                        if (clsValidate.NullValueOfValidate(clsPatientAndVisit.strPatientId)||clsPatientAndVisit.strPatientId==string.Empty)
                            throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.strPatientId");
                        if (clsValidate.NullValueOfValidate(clsPatientAndVisit.nVisitId))
                            throw new CIHDDBInvalidParamExp("clsVitalSignsRecQry.nVisitId");

                        strMutilWhere += FormatSQL("({0}={1} ", "T1.Id.PatientId", "'" + EscapeSQL(clsPatientAndVisit.strPatientId) + "'");
                        // The ") or" closes the group opened on the line above and links it to the
                        // next pair.
                        strMutilWhere += FormatSQL("and {0}=" + clsPatientAndVisit.nVisitId + ") or", "T1.Id.VisitId");
                        
                    }
                    if ( strMutilWhere.Length > 0)
                    {
                        // Removes the final " or" so the pairs form a well-formed or-group inside
                        // the added parentheses.
                        strMutilWhere=strMutilWhere.Substring(0, strMutilWhere.Length - 3);
                        strTmp = strTmp + " and "+"("+strMutilWhere+")";
                    }
                }

                
                if (!clsValidate.NullValueOfValidate(clsVitalSignQry.dtRecodingDate))
                {
                    // Same one-day window as the single-patient query: the time of day is dropped
                    // and the next midnight is excluded.
                    DateTime start = clsVitalSignQry.dtRecodingDate.Value.Date;
                    DateTime end = clsVitalSignQry.dtRecodingDate.Value.Date.AddDays(1);

                    strTmp += FormatSQL(@" and {0}>=to_date(" + "'"+start+"','yyyy-MM-dd hh24:mi:ss') and {0}<to_date(" + "'" + end + "','yyyy-MM-dd hh24:mi:ss')" + @"", "T1.Id.RecordingDate");
                }

                string strVitalSigns;
                if (!clsValidate.NullValueOfValidate(clsVitalSignQry.strListVitalSigns) && clsVitalSignQry.strListVitalSigns.Count > 0)
                {
                    strVitalSigns = string.Empty;
                    foreach (string strTmpVitalSigns in clsVitalSignQry.strListVitalSigns)
                    {

                        // Each sign name appends " VitalSigns='...' or". After the trailing " or"
                        // is trimmed, two names a and b give " and ( ...='a' or ...='b')".
                        strVitalSigns += FormatSQL(@" {0}= '" + EscapeSQL(strTmpVitalSigns) + "' or", "T1.Id.VitalSigns");

                    }
                    if (strVitalSigns.Length > 0)
                    {
                        strVitalSigns = strVitalSigns.Substring(0, strVitalSigns.Length - 3);
                        strVitalSigns = " and " + "(" + strVitalSigns + ")";
                        strTmp += strVitalSigns;
                    }

                }
                //可选属性字段
                strTmp += FormatSQL(" order by T1.Id.TimePoint,T1.Id.VitalSigns");

                clsListVitalSignsRec.Clear();
                IList<VitalSignsRec> lstVitalSigs = clsDAO.Load<VitalSignsRec>(strTmp);
                
               

                if (!clsValidate.NullValueOfValidate(lstVitalSigs))
                {
                    foreach (VitalSignsRec vs in lstVitalSigs)
                    {

                        IHDVitalSignsRec IHDNewVS = CoverEntityToIHD(vs.Id.PatientId, (int)vs.Id.VisitId,vs);
                        clsListVitalSignsRec.Add(IHDNewVS);
                    }
                }
                nRet = clsListVitalSignsRec.Count;

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }






        #region IValidateInterface 成员值传递

        /// <summary>
        /// 插入一条生命体征记录
        /// </summary>
        /// <param name="clsVitalSignsRec">生命体征实体</param>
        /// <returns></returns>
        public int InsertPatVitalSignsRec(IHDVitalSignsRec clsVitalSignsRec)
        {
            // Checks every key part of the record, refusing a visit id of 0 as well as a missing
            // one, then converts it and passes the entity to clsDAO.Merge. It returns 1 whenever
            // Merge does not throw. Value and units are not checked here.
            int nRet = 0;
            
            try
            {
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strPatientID");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.nVisitID) || 0 == clsVitalSignsRec.nVisitID)
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.nVisitID");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtTimePoint))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtTimePoint");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtRecodingDate))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtRecodingDate");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strVitalSigns))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strVitalSigns");
                }

                VitalSignsRec entity = ConverIHDToEntity(clsVitalSignsRec);
                clsDAO.Merge(entity);
                nRet = 1;
             }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 修改患者生命体征信息
        /// </summary>
        /// <param name="clsVitalSignsRec">生命体征实体</param>
        /// <returns>1：成功
        /// 0：不成功</returns>
        public int UpdatePatVitalSignsRec(IHDVitalSignsRec clsVitalSignsRec)
        {
            // Changes only the value and units of rows matching the full key: patient, visit,
            // recording date, time point and sign name. The return value is passed through from
            // clsDAO.Update.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strPatientID");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.nVisitID) || 0 == clsVitalSignsRec.nVisitID)
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.nVisitID");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtTimePoint))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtTimePoint");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtRecodingDate))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtRecodingDate");
                }

                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strVitalSigns))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strVitalSigns");
                }

                // Placeholders {0} to {7} take, in order, the entity alias and the seven property
                // paths given to FormatSQL below. The value is inserted through its default string
                // form, and the units are escaped. Both dates use DATE_TIME_FORMAT and must match
                // exactly.
                string strSQL = @"update {0} set {1}=" + clsVitalSignsRec.dVitalSignsValues + @",{2}='" + EscapeSQL(clsVitalSignsRec.strUnits) + "'" +
                    @" where {3}='" + EscapeSQL(clsVitalSignsRec.strPatientID) + "'" + @" and {4}=" + clsVitalSignsRec.nVisitID +
                    @" and {5}=to_date('" + clsVitalSignsRec.dtRecodingDate.Value.ToString(DATE_TIME_FORMAT) + @"','yyyy-MM-dd hh24:mi:ss')" +
                    @" and {6}=to_date('" + clsVitalSignsRec.dtTimePoint.Value.ToString(DATE_TIME_FORMAT) + @"','yyyy-MM-dd hh24:mi:ss')" +
                    @" and {7}='" + EscapeSQL(clsVitalSignsRec.strVitalSigns) + "'";
                strSQL = FormatSQL(strSQL, "VitalSignsRec T1", "T1.VitalSignsValues", "T1.Units",
                    "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.RecordingDate", "T1.Id.TimePoint", "T1.Id.VitalSigns");

                nRet = clsDAO.Update(strSQL);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// Removes every record of one patient visit whose recording date falls on the given day,
        /// whatever its sign or time point. The date is cut to midnight before the try block,
        /// giving the window day 00:00 &lt;= RecordingDate &lt; next day 00:00. Matching records
        /// are fetched with GetVitalSignRec and deleted one at a time. The method returns 1
        /// whenever a list comes back, even an empty one, and 0 only when the DAO returns null.
        /// </summary>
        public int DeletePatVitalSignsRec(string strPatID, int nVisitID, DateTime dtRecordDate)
        {
            int nRet = 0;
            dtRecordDate = dtRecordDate.Date;
            DateTime dtNextDay = dtRecordDate.AddDays(1);

            try
            {
                if (clsValidate.NullValueOfValidate(strPatID))
                {
                    throw new CIHDDBInvalidParamExp("strPatID");
                }

                string strTmp = @"from {0} where {1}='" + EscapeSQL(strPatID) + "'" + @" and {2}=" + nVisitID +
                                @" and {3}>=to_date(" + "'" + dtRecordDate.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') and {4} <to_date(" + "'" + dtNextDay.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";

                // {3} and {4} both receive T1.Id.RecordingDate, because the lower and upper bounds
                // compare the same property.
                strTmp = FormatSQL(strTmp, "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.RecordingDate", "T1.Id.RecordingDate");
                List<VitalSignsRec> lstVitalSignRec = clsDAO.GetVitalSignRec(strTmp);
                if(lstVitalSignRec!=null)
                {
                    foreach(VitalSignsRec vs in lstVitalSignRec)
                    {
                        clsDAO.Delete(vs);
                    }
                    nRet = 1;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// Deletes rows matching patient, visit, time point and sign exactly. The recording date
        /// only has to fall on the same calendar day as the one given, not match it to the second.
        /// The result is the DAO's return value.
        /// </summary>
        public int DeletePatVitalSignsRec(IHDVitalSignsRec clsVitalSignsRec)
        {
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strPatientID");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.nVisitID))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.nVisitID");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.strVitalSigns))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.strVitalSigns");
                }
                if (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtTimePoint))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtTimePoint");
                }
                if  (clsValidate.NullValueOfValidate(clsVitalSignsRec.dtRecodingDate))
                {
                    throw new CIHDDBInvalidParamExp("clsVitalSignsRec.dtRecodingDate");
                }
               
                 DateTime start = clsVitalSignsRec.dtRecodingDate.Value.Date;
                 DateTime end= clsVitalSignsRec.dtRecodingDate.Value.Date.AddDays(1);

                string strTmp = @"from {0} where {1}='" + EscapeSQL(clsVitalSignsRec.strPatientID) + "'" + @" and {2}=" + clsVitalSignsRec.nVisitID +
                                @" and {3}>=to_date(" + "'" + start.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') and {4} <to_date(" + "'" + end.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') and {5}=to_date(" + "'" + clsVitalSignsRec.dtTimePoint.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')" +
                                " and {6}='" + EscapeSQL(clsVitalSignsRec.strVitalSigns)+"'";

                
                    // {3} and {4} both take RecordingDate for the day window, {5} takes TimePoint
                    // and {6} the sign name.
                    strTmp = FormatSQL(strTmp, "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.RecordingDate", "T1.Id.RecordingDate", "T1.Id.TimePoint", "T1.Id.VitalSigns");
                nRet = clsDAO.Delete(strTmp);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        #endregion
        #region 取值参数传递

        /// <summary>
        /// 取指定体征的最晚记录时间点
        /// </summary>
        /// <param name="strPatientID">病人号</param>
        /// <param name="nVisitID">就诊次数</param>
        /// <param name="strVitalSign">体征名称</param>
        /// <param name="dtTimePoint">最晚记录时间点</param>
        /// <returns>1--成功；0--失败</returns>
        public int GetVitalSignTimePoint(string strPatientID, int nVisitID, string strVitalSign, ref DateTime? dtTimePoint)
        {
            // Finds the latest time point recorded for one sign within one patient visit. The
            // inner query, under alias T2, computes max(TimePoint) over the same patient, visit
            // and sign, and the outer query, under T1, selects the time point equal to that
            // maximum. On a result it sets dtTimePoint and returns 1. With no result it returns 0
            // and leaves dtTimePoint as the caller passed it.
            int nRet = 0;
            string strTmp = string.Empty;

            try
            {
                if (clsValidate.NullValueOfValidate(strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }

                if (clsValidate.NullValueOfValidate(strVitalSign))
                {
                    throw new CIHDDBInvalidParamExp("strVitalSign");
                }
               
                strTmp = "select {0} from {1} where {2} ='" + EscapeSQL(strPatientID) + "'" + " and {3} =" + nVisitID + " and {4}='" + EscapeSQL(strVitalSign) + "'"
                    + " and {5} = (select max({6}) from {7}  where {8} ='" + EscapeSQL(strPatientID) + "'" + " and {9} =" + nVisitID + " and {10}='" + EscapeSQL(strVitalSign) + "') ";

                // The argument order has to follow the placeholders: {0} is the selected T1
                // column, {1} the outer entity, {2} to {4} the outer filters, and {5} the outer
                // column compared with the subquery. Then {6} is the T2 column inside max, {7} the
                // inner entity and {8} to {10} the inner filters.
                strTmp = FormatSQL(strTmp, "T1.Id.TimePoint", "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.VitalSigns",
                    "T1.Id.TimePoint", "T2.Id.TimePoint", "VitalSignsRec T2", "T2.Id.PatientId", "T2.Id.VisitId", "T2.Id.VitalSigns");

                object objFor = clsDAO.UniqueDateTimeData(strTmp);

                if (!clsValidate.NullValueOfValidate(objFor))
                {
                    dtTimePoint = Convert.ToDateTime(objFor);
                    nRet = 1;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }


        public int GetMinVitalSignTimePoint(string strPatientID, int nVisitID, string strVitalSign, ref DateTime? dtTimePoint)
        {
            // Mirror of GetVitalSignTimePoint with min in place of max, so it returns the earliest
            // time point for the sign. Arguments map to the placeholders the same way, and the ref
            // value is again left unchanged when nothing is found.
            int nRet = 0;
            string strTmp = string.Empty;

            try
            {
                if (clsValidate.NullValueOfValidate(strPatientID))
                {
                    throw new CIHDDBInvalidParamExp("strPatientID");
                }

                if (clsValidate.NullValueOfValidate(strVitalSign))
                {
                    throw new CIHDDBInvalidParamExp("strVitalSign");
                }
               
                strTmp = "select {0} from {1} where {2} ='" + EscapeSQL(strPatientID) + "'" + " and {3} =" + nVisitID + " and {4}='" + EscapeSQL(strVitalSign) + "'"
                    + " and {5} = (select min({6}) from {7}  where {8} ='" + EscapeSQL(strPatientID) + "'" + " and {9} =" + nVisitID + " and {10}='" + EscapeSQL(strVitalSign) + "') ";

                strTmp = FormatSQL(strTmp, "T1.Id.TimePoint", "VitalSignsRec T1", "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.VitalSigns",
                    "T1.Id.TimePoint", "T2.Id.TimePoint", "VitalSignsRec T2", "T2.Id.PatientId", "T2.Id.VisitId", "T2.Id.VitalSigns");

                object objFor = clsDAO.UniqueDateTimeData(strTmp);

                if (!clsValidate.NullValueOfValidate(objFor))
                {
                    dtTimePoint = Convert.ToDateTime(objFor);
                    nRet = 1;
                }
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }


        /// <summary>
        /// 取患者某一时间段的体温最大值
        /// </summary>
        /// <param name="strPatientId">病人号</param>
        /// <param name="nVisitId">就诊次数</param>
        /// <param name="dtStartDate">起始日期</param>
        /// <param name="dtEndDate">终止日期</param>
        /// <param name="strMaxValues">返回最大值</param>
        /// <returns>1--成功；0--失败</returns>
        public int GetMaxVitalSignsValue(string strPatientId, int nVisitId, DateTime dtStartDate, DateTime dtEndDate, ref string strMaxValues)
        {
            // Returns, as a string, the highest value among the visit's records whose sign equals
            // the literal '体温' and whose recording date lies in the window. The start is inclusive
            // and the end exclusive, and neither is cut to a day. The aggregate is read through
            // UniqueStringData and converted with ToString. When the validator treats the result
            // as null, strMaxValues keeps the caller's value and the method returns 0.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }

                // The sign filter is fixed in the query text, so unlike the other lookups there is
                // no parameter to choose the sign.
                string strWhere = @"select max({0}) from {1} where {2} ='" + EscapeSQL(strPatientId) + "'" + @" and {3}=" + nVisitId +@" and {4}='体温' ";
                string strTmp = FormatSQL(strWhere, "T1.VitalSignsValues",  "VitalSignsRec T1",
                    "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.VitalSigns");

                strTmp += FormatSQL(@" and {0}>=to_date(" + "'" + dtStartDate + "','yyyy-MM-dd hh24:mi:ss')" + @"",
                    "T1.Id.RecordingDate");

                strTmp += FormatSQL(@" and {0}<to_date(" + "'" + dtEndDate + "','yyyy-MM-dd hh24:mi:ss')" + @"",
                    "T1.Id.RecordingDate");

                object objMax = clsDAO.UniqueStringData(strTmp);

                if (!clsValidate.NullValueOfValidate(objMax))
                {
                    strMaxValues = objMax.ToString();
                    nRet = 1;
                }

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

       /// <summary>
       /// 取患者某一时间段的体温最小值
       /// </summary>
       /// <param name="strPatientId">病人号</param>
       /// <param name="nVisitId">就诊次数</param>
       /// <param name="dtStartDate">起始日期</param>
       /// <param name="dtEndDate">终止日期</param>
       /// <param name="strMinValues">返回最小值</param>
       /// <returns>1--成功；0--失败</returns>
        public int GetMinVitalSignsValue(string strPatientId, int nVisitId, DateTime dtStartDate, DateTime dtEndDate, ref string strMinValues)
        {
            // Same query as GetMaxVitalSignsValue with min in place of max. It covers the same
            // '体温' records and the same window, inclusive at the start and exclusive at the end.
            // strMinValues is left unchanged when there is no result.
            int nRet = 0;

            try
            {
                if (clsValidate.NullValueOfValidate(strPatientId))
                {
                    throw new CIHDDBInvalidParamExp("strPatientId");
                }

                string strWhere = @"select min({0}) from {1} where {2} ='" + EscapeSQL(strPatientId) + "'" + @" and {3}=" + nVisitId + @" and {4}='体温' ";
                string strTmp = FormatSQL(strWhere, "T1.VitalSignsValues", "VitalSignsRec T1",
                    "T1.Id.PatientId", "T1.Id.VisitId", "T1.Id.VitalSigns");

                strTmp += FormatSQL(@" and {0}>=to_date(" + "'" + dtStartDate + "','yyyy-MM-dd hh24:mi:ss')" + @"",
                    "T1.Id.RecordingDate");

                strTmp += FormatSQL(@" and {0}<to_date(" + "'" + dtEndDate + "','yyyy-MM-dd hh24:mi:ss')" + @"",
                    "T1.Id.RecordingDate");

                object objMin = clsDAO.UniqueStringData(strTmp);

                if (!clsValidate.NullValueOfValidate(objMin))
                {
                    strMinValues = objMin.ToString();
                    nRet = 1;
                }

            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nRet;
        }
        #endregion
    }
}
