/*
 * Reads and writes special nursing record rows through a data access object and answers ward
 * statistics queries over the order and in-hospital patient tables. Record data moves between the
 * persisted SpecialNurserecord entity and the IHDSpecialNurseRecord business object through a pair
 * of private field-by-field mapping methods. The order lookups build HQL text from a ward code and
 * an optional time window, load Orders entities through the DAO, and copy each one into an
 * IHDOrder. The DAO arrives through the constructor and the validator through SetValidate, which
 * must run before the search and every ward-code method because those call the validator first.
 * Each data method catches any exception, logs it with AddLog and rethrows it wrapped in
 * CIHDDBException, so callers see that type even for argument errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单
    /// </summary>
    public class SpecialNurserecordRules : CIHDDBBase, IValidatenable<SpecialNurserecordValidate>
    {
        /// <summary>
        /// Data access object supplied to the constructor; every load, merge, delete, update and
        /// sequence read in this class goes through it.
        /// </summary>
        private SpecialNurserecordDAO clsDAO;
        /// <summary>
        /// Null until SetValidate runs; SearchSpecialNurseRecord and every ward-code method call it
        /// before anything else, so calling them earlier throws, and that error reaches the caller
        /// wrapped in CIHDDBException.
        /// </summary>
        private SpecialNurserecordValidate clsValidate;

        /// <summary>
        /// 初始化Query的构造函数
        /// </summary>
        public SpecialNurserecordRules(SpecialNurserecordDAO classDA0)
        {
            // Stored as given and never replaced afterwards, so one instance uses this DAO for its
            // whole life.
            clsDAO = classDA0;
        }

        /// <summary>
        /// 初始化验证器
        /// </summary>
        /// <param name="validateClass">验证器实例名</param>
        public void SetValidate(SpecialNurserecordValidate validateClass)
        {
            // Each call replaces the previous validator; methods read the field at call time, so a
            // new validator takes effect on the next call.
            clsValidate = validateClass;
        }

        /// <summary>
        /// 单个护理记录单实体转换为业务实体
        /// </summary>
        /// <param name="entity">护理记录单实体</param>
        /// <returns>护理记录单信息</returns>
        private IHDSpecialNurseRecord CoverEntityToIHD(SpecialNurserecord entity)
        {
            // Builds the business object in one initializer, passing each entity column through
            // the DataTransactionMethod converter for the target type: double, DateTime, long,
            // int, string or char. ConverIHDToEntity sets the same set of fields in the other
            // direction, so a field added to one mapping must also be added to the other to
            // survive a load-and-save round trip.
            return new IHDSpecialNurseRecord
            {
                dDosage = DataTransactionMethod.GetDoubleValue(entity.Dosage),
                dReserveDosage = DataTransactionMethod.GetDoubleValue(entity.ReserveDosage),
                dTempratureValue = DataTransactionMethod.GetDoubleValue(entity.TemperatureValue),
                dtRecordTime = DataTransactionMethod.GetDateTimeValue(entity.RecordTime),
                dUrine = DataTransactionMethod.GetDoubleValue(entity.Urine),
                dVolumeNuit = DataTransactionMethod.GetDoubleValue(entity.VolumeNuit),
                lSerialNo = DataTransactionMethod.GetLongValue(entity.SerialNo),
                nOrderNo = DataTransactionMethod.GetIntValue(entity.OrderNo),
                nOrderSubNo = DataTransactionMethod.GetIntValue(entity.OrderSubNo),
                nTempratureType = DataTransactionMethod.GetIntValue(entity.TemperatureType),
                nVisitId = DataTransactionMethod.GetIntValue(entity.VisitId),
                strAdministration = DataTransactionMethod.GetStrValue(entity.Administration),
                strBloodPressure1 = DataTransactionMethod.GetStrValue(entity.BloodPressure1),
                strBloodPressure2 = DataTransactionMethod.GetStrValue(entity.BloodPressure2),
                strDosageUnits = DataTransactionMethod.GetStrValue(entity.DosageUnits),
                strIllnessTreatment = DataTransactionMethod.GetStrValue(entity.IllnessTreatment),
                strOrderText = DataTransactionMethod.GetStrValue(entity.OrderText),
                strPatientId = DataTransactionMethod.GetStrValue(entity.PatientId),
                strPulse = DataTransactionMethod.GetStrValue(entity.Pulse),
                strRespire = DataTransactionMethod.GetStrValue(entity.Respire),
                strUserName = DataTransactionMethod.GetStrValue(entity.UserName),
                strVolumeName = DataTransactionMethod.GetStrValue(entity.VolumeName),
                strSAO2 = DataTransactionMethod.GetStrValue(entity.Sao2),
                nPrintFlag = DataTransactionMethod.GetIntValue(entity.PrintFlag),
                strDBUser = DataTransactionMethod.GetStrValue(entity.DbUser),
                strOtherUser = DataTransactionMethod.GetStrValue(entity.OtherUser),
                chStatus = DataTransactionMethod.GetCharValue(entity.Status),
                dtOtherTime = DataTransactionMethod.GetDateTimeValue(entity.OtherTime),
                dtSignTime = DataTransactionMethod.GetDateTimeValue(entity.SignTime),
                dActualDosage = DataTransactionMethod.GetDoubleValue(entity.ActualDosage),
                dDefecation = DataTransactionMethod.GetDoubleValue(entity.Defecation)
            };
        }

        /// <summary>
        /// Write-side mapping used by InsertSpecialNurseRecord. Double values become decimals
        /// through GetDecimalValue, nullable ints are cast to nullable decimals, and strings and
        /// times are copied directly. The caller must make sure lSerialNo has a value, because the
        /// serial number is read with .Value.
        /// </summary>
        private SpecialNurserecord ConverIHDToEntity(IHDSpecialNurseRecord clsSpecialNurseRecord)
        {
            // A fresh entity is created on every call, so nothing from an earlier load is carried
            // into the merge.
            SpecialNurserecord entity = new SpecialNurserecord();

            entity.ActualDosage = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dActualDosage);
            entity.Defecation = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dDefecation);
            entity.Dosage = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dDosage);
            entity.ReserveDosage = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dReserveDosage);
            entity.TemperatureValue = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dTempratureValue);
            // Times are assigned directly, without the converter used for the numeric fields, so a
            // null time stays null.
            entity.RecordTime = clsSpecialNurseRecord.dtRecordTime;
            entity.Urine = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dUrine);
            entity.VolumeNuit = DataTransactionMethod.GetDecimalValue(clsSpecialNurseRecord.dVolumeNuit);
            // Reading .Value on an empty nullable throws InvalidOperationException.
            // InsertSpecialNurseRecord checks HasValue before it calls this method, so only a real
            // number reaches the cast; for example, 1024 becomes 1024m.
            entity.SerialNo = (decimal)clsSpecialNurseRecord.lSerialNo.Value;
            // Casting a nullable int to a nullable decimal keeps null as null and turns 3 into 3m,
            // so an unset order number stays unset in the entity.
            entity.OrderNo = (decimal?)clsSpecialNurseRecord.nOrderNo;
            entity.OrderSubNo = (decimal?)clsSpecialNurseRecord.nOrderSubNo;
            entity.TemperatureType = (decimal?)clsSpecialNurseRecord.nTempratureType;
            entity.VisitId = (decimal?)clsSpecialNurseRecord.nVisitId;
            entity.Administration = clsSpecialNurseRecord.strAdministration;
            entity.BloodPressure1 = clsSpecialNurseRecord.strBloodPressure1;
            entity.BloodPressure2 = clsSpecialNurseRecord.strBloodPressure2;
            entity.DosageUnits = clsSpecialNurseRecord.strDosageUnits;
            entity.IllnessTreatment = clsSpecialNurseRecord.strIllnessTreatment;
            entity.OrderText = clsSpecialNurseRecord.strOrderText;
            entity.PatientId = clsSpecialNurseRecord.strPatientId;
            entity.Pulse = clsSpecialNurseRecord.strPulse;
            entity.Respire = clsSpecialNurseRecord.strRespire;
            entity.UserName = clsSpecialNurseRecord.strUserName;
            entity.VolumeName = clsSpecialNurseRecord.strVolumeName;
            entity.Sao2 = clsSpecialNurseRecord.strSAO2;
            entity.PrintFlag = (decimal?)clsSpecialNurseRecord.nPrintFlag;
            entity.DbUser = clsSpecialNurseRecord.strDBUser;
            // The business object holds the status as a char, and it is turned back into the
            // string column here. This reverses the GetCharValue step in CoverEntityToIHD.
            entity.Status = DataTransactionMethod.GetStrValue(clsSpecialNurseRecord.chStatus);
            entity.SignTime = clsSpecialNurseRecord.dtSignTime;
            entity.OtherTime = clsSpecialNurseRecord.dtOtherTime;
            entity.OtherUser = clsSpecialNurseRecord.strOtherUser;

            return entity;
        }

        /// <summary>
        /// 查询特护单
        /// </summary>
        /// <param name="clsSpecialNurseRecordQry">特护记录单查询条件</param>
        /// <param name="clsListSpecialNurseRecord">特护记录单结果集</param>
        /// <returns>返回查询到的信息条数</returns>
        public int SearchSpecialNurseRecord(IHDSpecialNurseRecordQry clsSpecialNurseRecordQry, ref IHDSpecialNurseRecordList clsListSpecialNurseRecord)
        {
            // Carries the row count back to the caller; the records themselves go out through the
            // ref list.
            int nRelt = 0;
            try
            {
                //验证条件   
                if (clsValidate.NullValueOfValidate(clsSpecialNurseRecordQry))
                {
                    // Thrown inside the try block, so it is logged and reaches the caller wrapped
                    // in CIHDDBException rather than as CIHDDBInvalidParamExp.
                    throw new CIHDDBInvalidParamExp("clsSpecialNurseRecordQry");
                }

                //验证结果集  
                if (clsValidate.NullValueOfValidate(clsListSpecialNurseRecord))
                {
                    // The caller's list is required because it is filled in place: the method
                    // clears it and refills it rather than allocating a new one.
                    throw new CIHDDBInvalidParamExp("clsListSpecialNurseRecord");
                }
                #region 

                // The always-true 1=1 lets each optional filter below be appended as " and ..."
                // without tracking which condition comes first. With no filter set, the query
                // returns every record.
                string strHql = "from {0} where 1=1";
                // The alias T1 set here is the one every appended condition refers to, as in
                // T1.PatientId, T1.VisitId and T1.RecordTime.
                strHql = IHDFormatSQL.FormatSQL(strHql, "SpecialNurserecord T1");

                //患者标识
                if (!clsValidate.NullValueOfValidate(clsSpecialNurseRecordQry.strPatientID))
                {
                    // FormatSQL quotes the value and doubles its single quotes, so a patient id
                    // containing an apostrophe stays inside the quoted literal.
                    strHql += IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.PatientId", clsSpecialNurseRecordQry.strPatientID);
                }

                //就诊标识
                if (!clsValidate.NullValueOfValidate(clsSpecialNurseRecordQry.nVisitId))
                {
                    // The visit id is written into the text as a number; with nVisitId 2 the
                    // clause becomes " and T1.VisitId=2".
                    strHql += IHDFormatSQL.FormatSQL(" and {0}=" + clsSpecialNurseRecordQry.nVisitId, "T1.VisitId");
                }

                //开始时间
                if (!clsValidate.NullValueOfValidate(clsSpecialNurseRecordQry.dtStartTime))
                {
                    // The start bound is inclusive. DATE_TIME_FORMAT must render text that the
                    // Oracle mask 'yyyy-MM-dd hh24:mi:ss' can parse, otherwise to_date fails in
                    // the database and the call throws.
                    strHql += IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + clsSpecialNurseRecordQry.dtStartTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.RecordTime");
                }

                //结束时间
                if (!clsValidate.NullValueOfValidate(clsSpecialNurseRecordQry.dtEndTime))
                {
                    // The end bound is exclusive. With a window from 08:00 to 16:00, a record at
                    // 08:00 is returned and one at 16:00 is not, so two adjacent windows never
                    // share a record.
                    strHql += IHDFormatSQL.FormatSQL(" and {0}<to_date('" + clsSpecialNurseRecordQry.dtEndTime.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')", "T1.RecordTime");
                }

                #endregion
                // Cleared before loading, so the list holds only this query's rows. If the load
                // then throws, the caller is left with an empty list.
                clsListSpecialNurseRecord.Clear();
                // Load receives the finished HQL string; nothing is bound as a parameter, so every
                // value is already in the text.
                IList<SpecialNurserecord> lstSpecialNurseRecord = clsDAO.Load<SpecialNurserecord>(strHql);
                // Guards against a null result from Load; an empty result leaves the list empty
                // and the count at 0.
                if (!clsValidate.NullValueOfValidate(lstSpecialNurseRecord))
                {
                    foreach (SpecialNurserecord specialNurseRecordEntity in lstSpecialNurseRecord)
                    {
                        // Records are added in the order Load returns them. The HQL has no order
                        // by clause, so a caller that needs time order must sort the list itself.
                        IHDSpecialNurseRecord specialNurseRecord = CoverEntityToIHD(specialNurseRecordEntity);
                        clsListSpecialNurseRecord.Add(specialNurseRecord);
                    }
                }

                // The count is taken from the list after filling, so it equals the number of
                // records just mapped.
                nRelt = clsListSpecialNurseRecord.Count;
                return nRelt;
            }
            catch (Exception ex)
            {
                // Every failure, including the argument checks above, is logged once here and
                // rethrown with the original exception passed to CIHDDBException.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// 插入特护记录
        /// </summary>
        /// <param name="clsSpecialNurseRecord">特护记录单实体</param>
        /// <returns>插入条数</returns>
        public int InsertSpecialNurseRecord(IHDSpecialNurseRecord clsSpecialNurseRecord)
        {
            int nRelt = 0;
            try
            {
                // These checks use plain null tests rather than the validator, so insertion works
                // even before SetValidate has been called.
                if (null == clsSpecialNurseRecord)
                {
                    throw new CIHDDBInvalidParamExp("clsSpecialNurseRecord");
                }

                // An empty patient id is rejected as well as a null one; a whitespace-only id
                // passes this test.
                if (null == clsSpecialNurseRecord.strPatientId || clsSpecialNurseRecord.strPatientId == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsSpecialNurseRecord.strPatientId");
                }

                // The serial number must be set beforehand, for example from
                // FetchNewSpecialNurseSheetID, because ConverIHDToEntity reads it with .Value.
                if (!clsSpecialNurseRecord.lSerialNo.HasValue)
                {
                    throw new CIHDDBInvalidParamExp("clsSpecialNurseRecord.lSerialNo");
                }


                SpecialNurserecord insertSpecialNurseRecord = ConverIHDToEntity(clsSpecialNurseRecord);
                // The mapped entity is handed to clsDAO.Merge; the method reports success whenever
                // that call returns without throwing.
                clsDAO.Merge(insertSpecialNurseRecord);
                // The 1 is fixed here, not a count read back from the database.
                nRelt = 1;

                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }


        /// <summary>
        /// 通过lSerialNo删除特护记录单
        /// </summary>
        /// <param name="lSerialNo">流水号</param>
        /// <returns>删除条数</returns>
        public int DeleteSpecialNurseRecordSheet(long lSerialNo)
        {
            int nRelt = 0;
            try
            {
                // The long is appended as digits, so for 1024 the HQL reads "from
                // SpecialNurserecord T1 where T1.SerialNo =1024".
                string sql = "from SpecialNurserecord T1 where T1.SerialNo =" + lSerialNo;
                // The number the DAO reports is returned unchanged as the delete count.
                nRelt = clsDAO.Delete(sql);
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }


        /// <summary>
        /// 获取一个新的特护记录单ID号
        /// </summary>
        /// <param name="lSerialNo">特护记录ID</param>
        /// <returns>成功返回1</returns>
        public int FetchNewSpecialNurseSheetID(ref long lSerialNo)
        {
            int nRelt = 0;
            try
            {
                // Reads the next value of the Oracle sequence SPECIAL_NURSERECORD_SEQ from dual.
                // Each call consumes a number even if no record is ever inserted with it, so
                // serial numbers can have gaps.
                lSerialNo = clsDAO.UniqueData("select SPECIAL_NURSERECORD_SEQ.NEXTVAL from dual");
                // The return value is only a success flag; the new number travels back through the
                // ref parameter.
                nRelt = 1;
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// 更新打印记录
        /// </summary>
        /// <param name="lSerialNo">护理记录单ID</param>
        /// <param name="nPrintFlag">打印标记</param>
        /// <returns>更新条数</returns>
        public int UpdatePrintFlag(long lSerialNo, int nPrintFlag)
        {
            int nRelt = 0;
            try
            {
                // Both numbers are concatenated before formatting. With nPrintFlag 1 and lSerialNo
                // 1024, the text reads "update {0} set {1}=1 where {2}=1024" before FormatSQL
                // fills the placeholders.
                string strHql = "update {0} set {1}=" + nPrintFlag + " where {2}=" + lSerialNo;
                // The placeholders take the aliased entity and two property paths, producing an
                // HQL update aimed at rows whose SerialNo equals the given number.
                strHql = IHDFormatSQL.FormatSQL(strHql, "SpecialNurserecord T1", "T1.PrintFlag", "T1.SerialNo");
                // The DAO's update count is passed straight back to the caller.
                nRelt = clsDAO.Update(strHql);
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// Counts status '2' orders of class 'F' whose text begins with 拟, for patients joined to
        /// the ward through PatsInHospital, optionally limited by start time. The count goes out
        /// through the ref parameter, and the return value is 1 on success.
        /// </summary>
        public int GetOrderingOperationNum(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref int nOrderingOperationNum)
        {
            int nRelt = 0;
            try
            {
                // A missing ward code is rejected before any query is built; the ward filter is
                // the only mandatory condition.
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // Written with entity property names. Each single quote in the ward code is
                // doubled so it stays inside its literal, so a code A'B becomes 'A''B'. The count
                // is over joined rows, so an order is counted once for each PatsInHospital row
                // carrying its patient id.
                string sql = "select count(*) from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='F' " +
                              " and m.OrderText like '拟%'" +
                              " and m.OrderStatus='2'";
                // Each bound is optional and independent of the other. With only a from time,
                // every later order counts; with neither bound, all matching orders count.
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // Inclusive lower bound on the order's start time.
                    sql += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // Exclusive upper bound, matching the half-open windows used throughout this
                    // class.
                    sql += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                // SearchUniqueData receives this property-name text; GetOperationNum instead uses
                // table and column names and SearchSqlUniqueData.
                nOrderingOperationNum = clsDAO.SearchUniqueData(sql);
                // The flag 1 signals success; the count itself is in the ref parameter.
                nRelt = 1;
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// Same shape as GetOrderingOperationNum, but counts status '2' orders of class 'E' whose
        /// text contains 接生 anywhere, for patients joined to the ward.
        /// </summary>
        public int GetChildbirthNum(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref int nChildbirthNum)
        {
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // The like pattern has wildcards on both sides, so the fragment may appear
                // anywhere in the order text, unlike the prefix test in GetOrderingOperationNum.
                string sql = "select count(*) from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E' " +
                              " and m.OrderText like '%接生%'" +
                              " and m.OrderStatus='2'";
                // Optional start window, inclusive at the from time, as in the other counters.
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    sql += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                // Optional exclusive end bound; with neither bound set, every matching order on
                // the ward is counted.
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    sql += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                // The scalar from SearchUniqueData is stored in the ref parameter; the return
                // value stays a success flag.
                nChildbirthNum = clsDAO.SearchUniqueData(sql);
                nRelt = 1;
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        /// <summary>
        /// Counts patients rather than orders. Among status '2' class 'F' orders whose text does
        /// not begin with 拟, it groups the rows by patient and counts the groups.
        /// </summary>
        public int GetOperationNum(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref int nOperationNum)
        {
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // Unlike the other counters, this text uses database table and column names such
                // as pats_in_hospital, Patient_Id and Start_Date_Time, and it is run through
                // SearchSqlUniqueData below. Renaming a mapped property therefore leaves it
                // untouched, but renaming a column affects it.
                string sqlSoure = "select count(*) from " +
                              " pats_in_hospital t,Orders m" +
                              " where t.Patient_Id=m.Patient_Id" +
                              " and t.Ward_Code='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.Order_Class='F' " +
                              " and m.Order_Status='2'" +
                              " and m.Order_Text not like '拟%'";

                // The time conditions must be appended before the wrapping step below, because
                // they belong to the inner where clause that comes before group by.
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    sqlSoure += " and m.Start_Date_Time>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    sqlSoure += " and m.Start_Date_Time<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }
                // Grouping by patient turns the inner count(*) into one row per patient, and the
                // outer count counts those rows. For example, one patient with two matching orders
                // and another with one give inner rows 2 and 1, so the result is 2.
                string sql = "select count(*) from (" + sqlSoure + " group by m.Patient_Id)";

                // SearchSqlUniqueData receives the database-level text built above and returns its
                // single value.
                nOperationNum = clsDAO.SearchSqlUniqueData(sql);
                nRelt = 1;
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取一段时间内的浅静脉器械采血2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="dtLogDateTimeFrom">描述:数据统计开始时间</param>
        /// <param name="dtLogDateTimeTo">描述:数据统计结束时间</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetLightVeinOrder(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref IHDOrderList lstOrder)
        {
            // Stays 0 when no order matches; lstOrder is then left exactly as it was passed in,
            // possibly null.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    // The ward code is the only required input; the two times may each be null.
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // Selecting m keeps only the Orders side of the join, so each result is an Orders
                // entity. The trailing open parenthesis starts a group that is closed only by the
                // last append, so all three pieces must stay together.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E' " +
                              " and m.OrderText like '%浅静脉%'" +
                              " and (m.RepeatIndicator=0 and m.OrderStatus='2' ";

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // This from bound sits inside the first branch of the group, so it limits only
                    // RepeatIndicator=0 orders.
                    strHQl += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // This bound also limits only the RepeatIndicator=0 branch; the
                    // RepeatIndicator=1 branch repeats the end bound in its own text below.
                    strHQl += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                // AND binds tighter than OR. The group reads as (one-off, status '2', start in
                // range) OR (repeating, started before the end time when one is given, and either
                // still running in status '2' or in status '3').
                strHQl += " or m.RepeatIndicator=1" + (dtLogDateTimeTo.HasValue ? " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')" : "") + " and (m.StopDateTime is null and m.OrderStatus='2' or m.OrderStatus='3'))";

                // Load returns Orders entities; a null or empty result skips the mapping entirely.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    // A null list is created only when there is something to add, which is why the
                    // parameter doc says the list need not be initialized.
                    if (null == lstOrder)
                    {
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Each order is copied into an IHDOrder. The composite key parts (patient,
                        // visit, order and sub-order numbers) come from orderEntity.Id, and the
                        // three coded columns pass through GetCharValue and then GetEnumValue to
                        // become enums.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        // Results are appended, not substituted: a list passed in with items keeps
                        // them and gains these.
                        lstOrder.Add(ihdOrderData);
                    }
                    // The return value is the whole list's size, so items already in a passed-in
                    // list are included. With 3 existing items and 2 new ones, the method returns
                    // 5.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                // Logged and wrapped like the other methods. If mapping fails partway, the ref
                // list may already hold some of the results.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取一段时间内的深静脉器械采血2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="dtLogDateTimeFrom">描述:数据统计开始时间</param>
        /// <param name="dtLogDateTimeTo">描述:数据统计结束时间</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetDeepVeinOrder(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref IHDOrderList lstOrder)
        {
            // Stays 0 when nothing matches, leaving the caller's list untouched.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // Same structure as GetLightVeinOrder with a different text fragment; the open
                // parenthesis at the end is closed only by the last append below.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E' " +
                              " and m.OrderText like '%深静脉%'" +
                              " and (m.RepeatIndicator=0 and m.OrderStatus='2' ";

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // The from bound applies to the RepeatIndicator=0 branch only.
                    strHQl += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // The to bound here limits the RepeatIndicator=0 branch; the other branch adds
                    // its own copy.
                    strHQl += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                // Repeating orders ignore the start bound, and the end bound when none is given.
                strHQl += " or m.RepeatIndicator=1" + (dtLogDateTimeTo.HasValue ? " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')" : "") + " and (m.StopDateTime is null and m.OrderStatus='2' or m.OrderStatus='3'))";


                // With a window from 08:00 to 16:00, a RepeatIndicator=1 order started the
                // previous morning, with no stop time and status '2', is returned even though it
                // began before the from time. A RepeatIndicator=0 order started at 07:00 is not
                // returned.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // Created only when results exist, so a null list passed in with no
                        // matches comes back null.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // This is the same field mapping as in GetLightVeinOrder. The copies
                        // across these methods are separate code, so a new IHDOrder field must be
                        // added to each of them.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // The count includes any items the caller's list already held.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取一段时间内的导尿2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="dtLogDateTimeFrom">描述:数据统计开始时间</param>
        /// <param name="dtLogDateTimeTo">描述:数据统计结束时间</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetCatheterOrder(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref IHDOrderList lstOrder)
        {
            // Stays 0 when no order matches.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // Same grouped condition as the vein lookups, differing only in the text fragment
                // matched.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E' " +
                              " and m.OrderText like '%导尿%'" +
                              " and (m.RepeatIndicator=0 and m.OrderStatus='2' ";

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // Limits only the RepeatIndicator=0 branch.
                    strHQl += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // End bound for the RepeatIndicator=0 branch; it is repeated for
                    // RepeatIndicator=1 in the final append.
                    strHQl += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                // The from/to bounds above apply only to one-off orders; repeating ones take the end
                // bound when one is given.
                strHQl += " or m.RepeatIndicator=1" + (dtLogDateTimeTo.HasValue ? " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')" : "") + " and (m.StopDateTime is null and m.OrderStatus='2' or m.OrderStatus='3'))";

                // Without a to time, the RepeatIndicator=1 branch has no time condition at all.
                // Every such order that is unstopped with status '2', or has status '3', is then
                // returned whatever its start time.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // A list is allocated only when at least one order was loaded.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Same per-order copy as the other lookups; coded columns become enums
                        // through GetCharValue and GetEnumValue.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // Total size of the list, including anything passed in.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取一段时间内的迁床标记医嘱2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="dtLogDateTimeFrom">描述:数据统计开始时间</param>
        /// <param name="dtLogDateTimeTo">描述:数据统计结束时间</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetChangeBedOrder(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref IHDOrderList lstOrder)
        {
            // Unlike the vein and catheter lookups, this one has no RepeatIndicator split: the
            // window applies to every status '2' class 'Z' order whose text contains the fragment.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // The ward code has its single quotes doubled, keeping it inside its literal as in
                // the other ward queries.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='Z' " +
                              " and m.OrderText like '%迁%'" +
                              " and m.OrderStatus='2'";

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // Inclusive lower bound on start time for all matching orders.
                    strHQl += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // Exclusive upper bound; a start exactly at the to time is left out.
                    strHQl += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                // An empty or null result leaves lstOrder as it was and returns 0.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // Allocated only when there is at least one order to add.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Same mapping as the other order lookups; keep all the copies aligned
                        // with IHDOrder.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // Counts every element of the list, including any prior contents.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取一段时间内的明日出院医嘱2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="dtLogDateTimeFrom">描述:数据统计开始时间</param>
        /// <param name="dtLogDateTimeTo">描述:数据统计结束时间</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetDisadmissionTomorrowOrder(string strWardCode, DateTime? dtLogDateTimeFrom, DateTime? dtLogDateTimeTo, ref IHDOrderList lstOrder)
        {
            // Stays 0 when nothing matches.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // A flat condition with no RepeatIndicator grouping: status '2' class 'E' orders
                // whose text contains the fragment, for patients joined to the ward.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E' " +
                              " and m.OrderText like '%明日出院%'" +
                              " and m.OrderStatus='2'";

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeFrom))
                {
                    // Inclusive from bound on the order start time.
                    strHQl += " and m.StartDateTime>=to_date('" + dtLogDateTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                if (!clsValidate.NullValueOfValidate(dtLogDateTimeTo))
                {
                    // Exclusive to bound, so consecutive windows do not count the same order
                    // twice.
                    strHQl += " and m.StartDateTime<to_date('" + dtLogDateTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')";
                }

                // Mapping runs only when Load returned at least one Orders entity.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // A null list passed in is replaced here, and the caller sees the new list
                        // through ref.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Same field-by-field copy as in the other order lookups.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // The returned count includes items already in the list before this call.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取手术医嘱2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetOperationOrderList(string strWardCode, ref IHDOrderList lstOrder)
        {
            // Stays 0 when no order matches.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // No time window here: it returns every status '2' class 'F' order whose text does
                // not begin with 拟, for patients joined to the ward. These are the same orders
                // whose patients GetOperationNum counts, but listed per order, so a patient with
                // two such orders gives two entries.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='F'" +
                              "and m.OrderStatus='2' " +
                              " and m.OrderText not like '拟%'";

                // The whole current set for the ward is loaded at once, since no date bound
                // narrows it.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // Created only when results exist.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Same mapping as the other order lookups.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // The whole list's size, so prior contents are included.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }

        ///<summary>
        /// 获取接生类医嘱2
        /// </summary>
        /// <param name="strWardCode">程序区域的护士站编码或病区编码</param>
        /// <param name="lstOrder">获取的医嘱列表，不需要初始化</param>
        public int GetChildBirthOrderList(string strWardCode, ref IHDOrderList lstOrder)
        {
            // Stays 0 when no order matches.
            int nRelt = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(strWardCode))
                {
                    throw new CIHDDBInvalidParamExp("strWardCode");
                }

                // No time window: every status '2' class 'E' order whose text contains 接生, for
                // patients joined to the ward. This is the list form of the condition
                // GetChildbirthNum counts within a window.
                string strHQl = "select m from " +
                              " PatsInHospital t,Orders m" +
                              " where t.PatientId=m.Id.PatientId" +
                              " and t.WardCode='" + strWardCode.Replace("'", "''") + "'" +
                              " and m.OrderClass='E'" +
                              " and m.OrderText like '%接生%'" +
                              " and m.OrderStatus='2'";

                // Loads every match for the ward; results come back in whatever order Load returns
                // them.
                IList<Orders> lstOrders = clsDAO.Load<Orders>(strHQl);
                if (lstOrders != null && lstOrders.Count > 0)
                {
                    if (null == lstOrder)
                    {
                        // Allocated only when there is something to add.
                        lstOrder = new IHDOrderList();
                    }
                    foreach (Orders orderEntity in lstOrders)
                    {
                        // Same copy into IHDOrder as the other lookups.
                        IHDOrder ihdOrderData = new IHDOrder();
                        ihdOrderData.dDosage = DataTransactionMethod.GetDoubleValue(orderEntity.Dosage);
                        ihdOrderData.dtEnterDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.EnterDateTime);
                        ihdOrderData.dtLastAcctingDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastAcctingDateTime);
                        ihdOrderData.dtLastFerformDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.LastPerformDateTime);
                        ihdOrderData.dtStartDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StartDateTime);
                        ihdOrderData.dtStopDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopDateTime);
                        ihdOrderData.dtStopOrderDateTime = DataTransactionMethod.GetDateTimeValue(orderEntity.StopOrderDateTime);
                        ihdOrderData.eOrderClass = DataTransactionMethod.GetEnumValue<IHDEnumOrderClass>(DataTransactionMethod.GetCharValue(orderEntity.OrderClass));
                        ihdOrderData.eOrderStatus = DataTransactionMethod.GetEnumValue<IHDEnumOrderStatus>(DataTransactionMethod.GetCharValue(orderEntity.OrderStatus));
                        ihdOrderData.eRepeatIndicator = DataTransactionMethod.GetEnumValue<IHDEnumOrderRepeatIndicator>(DataTransactionMethod.GetCharValue(orderEntity.RepeatIndicator));
                        ihdOrderData.nBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.BillingAttr);
                        ihdOrderData.nDrugBillingAttr = DataTransactionMethod.GetIntValue(orderEntity.DrugBillingAttr);
                        ihdOrderData.nDuration = DataTransactionMethod.GetIntValue(orderEntity.Duration);
                        ihdOrderData.nFreqCounter = DataTransactionMethod.GetIntValue(orderEntity.FreqCounter);
                        ihdOrderData.nFreqinterval = DataTransactionMethod.GetIntValue(orderEntity.FreqInterval);
                        ihdOrderData.nOrderNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderNo);
                        ihdOrderData.nOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.Id.OrderSubNo);
                        ihdOrderData.nQueryOrderNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderNo);
                        ihdOrderData.nQueryOrderSubNo = DataTransactionMethod.GetIntValue(orderEntity.QueryOrderSubNo);
                        ihdOrderData.nVisitID = DataTransactionMethod.GetIntValue(orderEntity.Id.VisitId);
                        ihdOrderData.strAdministration = DataTransactionMethod.GetStrValue(orderEntity.Administration);
                        ihdOrderData.strDoctor = DataTransactionMethod.GetStrValue(orderEntity.Doctor);
                        ihdOrderData.strDosageUnits = DataTransactionMethod.GetStrValue(orderEntity.DosageUnits);
                        ihdOrderData.strDurationUnits = DataTransactionMethod.GetStrValue(orderEntity.DurationUnits);
                        ihdOrderData.strFreqDetail = DataTransactionMethod.GetStrValue(orderEntity.FreqDetail);
                        ihdOrderData.strFreqintervalUnit = DataTransactionMethod.GetStrValue(orderEntity.FreqIntervalUnit);
                        ihdOrderData.strFrequency = DataTransactionMethod.GetStrValue(orderEntity.Frequency);
                        ihdOrderData.strNurse = DataTransactionMethod.GetStrValue(orderEntity.Nurse);
                        ihdOrderData.strOrderCode = DataTransactionMethod.GetStrValue(orderEntity.OrderCode);
                        ihdOrderData.strOrderingDept = DataTransactionMethod.GetStrValue(orderEntity.OrderingDept);
                        ihdOrderData.strOrderPerformStatus = DataTransactionMethod.GetStrValue(orderEntity.OrderPerformStatus);
                        ihdOrderData.strOrderText = DataTransactionMethod.GetStrValue(orderEntity.OrderText);
                        ihdOrderData.strOrderTypeName = DataTransactionMethod.GetStrValue(orderEntity.OrderTypeName);
                        ihdOrderData.strPatientID = DataTransactionMethod.GetStrValue(orderEntity.Id.PatientId);
                        ihdOrderData.strPerformResult = DataTransactionMethod.GetStrValue(orderEntity.PerformResult);
                        ihdOrderData.strPerformSchedule = DataTransactionMethod.GetStrValue(orderEntity.PerformSchedule);
                        ihdOrderData.strStopDoctor = DataTransactionMethod.GetStrValue(orderEntity.StopDoctor);
                        ihdOrderData.strStopNurse = DataTransactionMethod.GetStrValue(orderEntity.StopNurse);
                        lstOrder.Add(ihdOrderData);
                    }
                    // Reports the list's total size, including anything it held before.
                    nRelt = lstOrder.Count;
                }
                return nRelt;
            }
            catch (Exception ex)
            {
                // Logged and rethrown wrapped; a partly filled list may remain if the failure came
                // during mapping.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
        }
    }
}
