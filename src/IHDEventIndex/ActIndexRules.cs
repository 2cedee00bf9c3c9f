/*
 * ActIndexRules sits between callers and ActIndexDAO for ActIndex records. It maps between the
 * IHDActIndexInfo transfer object and the ActIndex entity, builds HQL query strings from query
 * objects, and hands them to the DAO to load or save. Most public methods first pass their
 * argument to clsValidate.NullValueOfValidate, so SetValidate must be called after construction
 * and before those methods run. Every DAO call sits in a try block that logs the exception through
 * CIHDDBBase.AddLog and rethrows it wrapped in CIHDDBException. Filters are appended as " and ..."
 * clauses, and date bounds are rendered with DATE_TIME_FORMAT and parsed by Oracle's to_date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.IHDEventIndex
{
    /// <summary>
    /// Implementing IValidatenable&lt;ActIndexValidate&gt; gives the class SetValidate, which
    /// supplies the validator that the checking methods use.
    /// </summary>
    public class ActIndexRules : CIHDDBBase, IValidatenable<ActIndexValidate>
    {
        /// <summary>
        /// Supplied by the constructor; every API method routes its database work through this
        /// object.
        /// </summary>
        private ActIndexDAO clsDAO;
        /// <summary>
        /// Stays null until SetValidate is called, and the validating methods use it on their first
        /// line.
        /// </summary>
        private ActIndexValidate clsValidate;

        /// <summary>
        /// Takes only the DAO; the validator arrives separately through SetValidate.
        /// </summary>
        public ActIndexRules(ActIndexDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        public void SetValidate(ActIndexValidate validateClass)
        {
            clsValidate = validateClass;
        }


        /// <summary>
        /// Copies each ActIndex column into a new IHDActIndexInfo field by field. ActId and VisitId
        /// are cast explicitly to long and int, so lActID and nVisitID on the result always carry a
        /// value.
        /// </summary>
        private IHDActIndexInfo ConvertEntityToIHD(ActIndex entity)
        {
            return new IHDActIndexInfo
            {
                strActClassCode = entity.ActClassCode,//类别：1医嘱，2表单，3检查，4检验
                strActCode = entity.ActCode,//类型。医嘱时标识医嘱类型（收费项目Code或药物类型码表OID)；表单时标识具体表单；检查、检验时标识更小分类（检查、检验类型）
                strActDepict = entity.ActDepict,//活动描述
                dtActEndTime = entity.ActEndTime,//活动结束时间
                lActID = (long)entity.ActId,//活动ID
                strActKeyWord = entity.ActKeyword,//检索关键词
                dtActLastModifyTime = entity.ActLastModifyTime,//最后修改时间
                strActLocation = entity.ActLocation,//活动位置，如果是文书，对应DocID；如果是数值项
                dtActRecordTime = entity.ActRecordTime,//最后记录生成时间
                strActStatusCode = entity.ActStatusCode,//活动状态
                strActStatusDepict = entity.ActStatusDepict,//活动状态描述
                strActSubClassCode = entity.ActSubclassCode,//类型 ：1医嘱，2表单，3检查，4检验
                dtActTime = entity.ActTime,//活动时间
                strActTitle = entity.ActTitle,//活动标题
                strIndex1 = entity.Index1,//（表单、检查、检验时标志检查检验时间）
                strIndex2 = entity.Index2,
                strIndex3 = entity.Index3,
                strObject = entity.Object,//对象
                strObjectID = entity.ObjectId,//对象与活动关联关系ID
                strSubject = entity.Subject,//主题
                strSubjectID = entity.SubjectId,//主题与活动关联关系ID
                dtVisitDate = entity.VisitDate,//就诊日期
                nVisitID = (int)entity.VisitId//就诊ID
            };
        }

        /// <summary>
        /// Reverse mapping used by insert and update. GetValueOrDefault turns a missing lActID or
        /// nVisitID into 0, so a DTO without an ID reaches the DAO with ActId 0 rather than null.
        /// </summary>
        private ActIndex ConvertIHDToEntity(IHDActIndexInfo clsActIndexInfo)
        {
            return new ActIndex
            {
                ActClassCode = clsActIndexInfo.strActClassCode,//类别(字典表)
                ActCode = clsActIndexInfo.strActCode,//类型。医嘱时标识医嘱类型（收费项目Code或药物类型码表OID)；表单时标识具体表单；检查、检验时标识更小分类（检查、检验类型）
                ActDepict = clsActIndexInfo.strActDepict,//活动描述
                ActEndTime = clsActIndexInfo.dtActEndTime,//活动结束时间
                ActId = clsActIndexInfo.lActID.GetValueOrDefault(),//活动ID（序列）
                ActKeyword = clsActIndexInfo.strActKeyWord,//检索关键词
                ActLastModifyTime = clsActIndexInfo.dtActLastModifyTime,//最后修改时间
                ActLocation = clsActIndexInfo.strActLocation,//活动位置，如果是文书，对应DocID；如果是数值项
                ActRecordTime = clsActIndexInfo.dtActRecordTime,//最后记录生成时间
                ActStatusCode = clsActIndexInfo.strActStatusCode,//活动状态
                ActStatusDepict = clsActIndexInfo.strActStatusDepict,//活动状态描述
                ActSubclassCode = clsActIndexInfo.strActSubClassCode,//类型(字典表)
                ActTime = clsActIndexInfo.dtActTime,//活动时间
                ActTitle = clsActIndexInfo.strActTitle,//活动标题
                Index1 = clsActIndexInfo.strIndex1,//（表单、检查、检验时标志检查检验时间）
                Index2 = clsActIndexInfo.strIndex2,
                Index3 = clsActIndexInfo.strIndex3,
                Object = clsActIndexInfo.strObject,//对象对应的中文名称（例如医嘱）
                ObjectId = clsActIndexInfo.strObjectID,//对象与活动关联关系ID（序列）
                Subject = clsActIndexInfo.strSubject,//主题对应的中文名称（例如检查）
                SubjectId = clsActIndexInfo.strSubjectID,//主题与活动关联关系ID
                VisitDate = clsActIndexInfo.dtVisitDate,//就诊日期
                VisitId = clsActIndexInfo.nVisitID.GetValueOrDefault()//就诊ID
            };
        }

        #region API

        /// <summary>
        /// Saves one new row through clsDAO.Save and returns 1 on success; every failure throws, so
        /// a caller never receives 0. The argument is rejected with CIHDDBInvalidParamExp when
        /// NullValueOfValidate returns true for it.
        /// </summary>
        public int InsertActIndexInfo(IHDActIndexInfo clsActIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(clsActIndexInfo))
                throw new CIHDDBInvalidParamExp("clsActIndexInfo");
            int iRetCode = 0;
            try
            {
                var entity = ConvertIHDToEntity(clsActIndexInfo);

                // If lActID was null, the entity carries ActId 0 from the mapping; FetchNewActID
                // reads a sequence value that can be put into lActID before this call.
                clsDAO.Save(entity);

                iRetCode = 1;
            }
            catch (Exception e)
            {
                // Logging happens before wrapping, so the original exception is recorded even if
                // the caller ignores the CIHDDBException.
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Follows the same flow as insert but calls clsDAO.Update. lActID is checked separately
        /// because the mapping would otherwise turn a missing ID into 0.
        /// </summary>
        public int UpdateActIndexInfo(IHDActIndexInfo clsActIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(clsActIndexInfo))
                throw new CIHDDBInvalidParamExp("clsActIndexInfo");
            // Casting the nullable lActID to object boxes it to a null reference when it has no
            // value, which lets NullValueOfValidate see a missing ID as null.
            if (clsValidate.NullValueOfValidate((object)clsActIndexInfo.lActID))
                throw new CIHDDBInvalidParamExp("clsActIndexInfo.lActID");
            int iRetCode = 0;
            try
            {
                var entity = ConvertIHDToEntity(clsActIndexInfo);
                clsDAO.Update(entity);
                iRetCode = 1;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Builds an HQL query over the ActIndex entity from whichever IHDActQry fields are set,
        /// lets clsDAO.Load fill clsListActIndexInfo, and returns the DAO's result code. A field
        /// that is not set adds no condition, so a query object with nothing set matches every row.
        /// </summary>
        public int GetActIndex(IHDActQry clsActQry, ref IHDActIndexInfoList clsListActIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(clsActQry))
                throw new CIHDDBInvalidParamExp("clsActQry");
            int iRetCode = 0;
            try
            {
                // "where 1 = 1" lets every optional filter below begin with " and " no matter
                // which filters come before it; m is the alias that all property paths use.
                string strSQL = "from {0} m where 1 = 1 ";
                StringBuilder sbTmp = new StringBuilder();

                // The entity class name, not a table name, fills {0}, so the query is NHibernate
                // HQL written against mapped property names.
                sbTmp.Append(IHDFormatSQL.FormatSQL(strSQL,
                    typeof(ActIndex).Name));
                // Lower bounds use >= and upper bounds use <, giving a half-open range: From 08:00
                // to 09:00 includes 08:00:00 but not 09:00:00.
                if (clsActQry.dtActTimeFrom != null)
                {
                    // to_date parses the DATE_TIME_FORMAT output with the mask 'yyyy-MM-dd
                    // hh24:mi:ss', so the two formats must agree or the date literal cannot be
                    // parsed.
                    string strDtFrom = clsActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')",
                        "m.ActTime"));
                }
                if (clsActQry.dtActTimeTo != null)
                {
                    string strDtTo = clsActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT);
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')",
                        "m.ActTime"));
                }

                // The same half-open range, applied to ActLastModifyTime instead of ActTime.
                if (clsActQry.dtModifyTimeFrom != null)
                {
                    string strDtFrom = clsActQry.dtModifyTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')",
                        "m.ActLastModifyTime"));
                }
                if (clsActQry.dtModifyTimeTo != null)
                {
                    string strDtTo = clsActQry.dtModifyTimeTo.Value.ToString(DATE_TIME_FORMAT);
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')",
                        "m.ActLastModifyTime"));
                }

                // String filters are skipped for both null and empty values, so an empty string
                // cannot be used to match blank columns; the value fills {1} in whatever form
                // IHDFormatSQL.FormatSQL gives it.
                if ((clsActQry.strObjectID != null)
                    && (clsActQry.strObjectID != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.ObjectId",
                        clsActQry.strObjectID));
                }

                if ((clsActQry.strActCode != null)
                    && (clsActQry.strActCode != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.ActCode",
                        clsActQry.strActCode));
                }
                if ((clsActQry.strIndex1 != null)
                    && (clsActQry.strIndex1 != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.Index1",
                        clsActQry.strIndex1));
                }
                if ((clsActQry.strIndex2 != null)
                    && (clsActQry.strIndex2 != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.Index2",
                        clsActQry.strIndex2));
                }
                if ((clsActQry.strIndex3 != null)
                    && (clsActQry.strIndex3 != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.Index3",
                        clsActQry.strIndex3));
                }
                if ((clsActQry.strActSubClassCode != null)
                    && (clsActQry.strActSubClassCode != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.ActSubclassCode",
                        clsActQry.strActSubClassCode));
                }

                // The nullable int is concatenated directly, so its numeric text becomes the
                // literal: nVisitID 3 gives " and m.VisitId=3".
                if (clsActQry.nVisitID != null)
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                       " and {0}=" + clsActQry.nVisitID,
                       "m.VisitId"));
                }

                // VisitDate is matched by whole day. The time part is dropped and the range ends
                // at the next midnight, so a value at 14:30 becomes [that day 00:00:00, next day
                // 00:00:00).
                if (clsActQry.dtVisitDate != null)
                {
                    string strDtFrom = clsActQry.dtVisitDate.Value.Date.ToString(DATE_TIME_FORMAT);
                    string strDtTo = clsActQry.dtVisitDate.Value.Date.AddDays(1).ToString(DATE_TIME_FORMAT);
                    // string.Format fills both placeholders with the same column here, instead of
                    // going through IHDFormatSQL.FormatSQL.
                    sbTmp.Append(string.Format(
                        " and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')" +
                        " and {1}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')",
                        "m.VisitDate",
                        "m.VisitDate"));
                }

                if ((clsActQry.strActStatusCode != null)
                   && (clsActQry.strActStatusCode != string.Empty))
                {
                    sbTmp.Append(IHDFormatSQL.FormatSQL(
                        " and {0}={1}",
                        "m.ActStatusCode",
                        clsActQry.strActStatusCode));
                }

                // ActId is compared as a bare number, the same way VisitId is.
                if (clsActQry.lActID != null)
                {
                    sbTmp.Append(string.Format(
                       " and {0}=" + clsActQry.lActID,
                       "m.ActId"));
                }

                // Results sort by ActKeyword ascending and, within one keyword, by newest ActTime
                // first.
                sbTmp.Append(" order by m.ActKeyword,m.ActTime desc");

                // clsDAO.Load's return value passes straight back as this method's result.
                iRetCode = clsDAO.Load(sbTmp.ToString(), ref clsListActIndexInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Loads one record through the ID overload of clsDAO.Load. The validation check is applied
        /// to the ref parameter clsActIndexInfo, not to lActId.
        /// </summary>
        public int GetActIndexInfoByActId(long lActId, ref IHDActIndexInfo clsActIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(clsActIndexInfo))
                throw new CIHDDBInvalidParamExp("clsActIndexInfo");
            int iRetCode = 0;
            try
            {
                iRetCode = clsDAO.Load(lActId, ref clsActIndexInfo);
               
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }
        /// <summary>
        /// Fills clsListActDate from activities that match the query's time, modify-time, visit,
        /// status and object filters. It returns the DAO's result code.
        /// </summary>
        public int GetActDate(IHDActDateQry clsActDateQry, ref IHDActDateList clsListActDate)
        {
            if (clsValidate.NullValueOfValidate(clsActDateQry))
                throw new CIHDDBInvalidParamExp("clsActDateQry");
            int iRetCode = 0;
            try
            {
                // The select list is the alias T1 itself, so the query selects whole ActIndex
                // entities, and clsDAO.Load receives it together with clsListActDate.
                string strSQL = "select {0} from {1} where 1=1";
                strSQL = string.Format(strSQL, "T1", "ActIndex T1");

                string strDtTo, strDtFrom;
                if (clsActDateQry.dtActTimeFrom != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('"
                        + clsActDateQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')",
                        "T1.ActTime");
                }

                if (clsActDateQry.dtActTimeTo != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('"
                        + clsActDateQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')",
                        "T1.ActTime");
                }

                if (clsActDateQry.dtModifyTimeFrom != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('"
                        + clsActDateQry.dtModifyTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')",
                        "T1.ActLastModifyTime");
                }
                if (clsActDateQry.dtModifyTimeTo != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('"
                        + clsActDateQry.dtModifyTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')",
                        "T1.ActLastModifyTime");
                }

                // The same whole-day window as in GetActIndex, written with HasValue instead of !=
                // null; both test the nullable the same way.
                if (clsActDateQry.dtVisitDate.HasValue)
                {
                    strDtFrom = clsActDateQry.dtVisitDate.Value.Date.ToString(DATE_TIME_FORMAT);
                    strDtTo = clsActDateQry.dtVisitDate.Value.Date.AddDays(1).ToString(DATE_TIME_FORMAT);
                    strSQL = strSQL + string.Format(
                        " and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')" +
                        " and {1}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')",
                        "T1.VisitDate",
                        "T1.VisitDate");
                }

                if (clsActDateQry.nVisitID != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsActDateQry.nVisitID, "T1.VisitId");
                }

                if ((clsActDateQry.strActStatusCode != null)
                    && (clsActDateQry.strActStatusCode != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActStatusCode", clsActDateQry.strActStatusCode);
                }

                if ((clsActDateQry.strObjectID != null)
                    && (clsActDateQry.strObjectID != string.Empty))
                {

                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ObjectId", clsActDateQry.strObjectID);
                }
                // Appended after all optional filters and before the order by, so rows without an
                // ActTime are left out, and the results come back in ascending ActTime order.
                strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0} is not null", "T1.ActTime");
                strSQL = strSQL + IHDFormatSQL.FormatSQL(" order by {0}", "T1.ActTime");
                iRetCode = clsDAO.Load(strSQL, ref clsListActDate);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// A variant that takes an IHDActDetailQuery. bol changes only how dtActTimeFrom is
        /// applied. Unlike the IHDActQry overload, it adds no order by, so row order is left to the
        /// database.
        /// </summary>
        public int GetActIndex(bool bol, IHDActDetailQuery clsVitalSignActQry, ref IHDActIndexInfoList clsListActIndexInfo)
        {
            if (clsValidate.NullValueOfValidate(clsVitalSignActQry))
                throw new CIHDDBInvalidParamExp("clsVitalSignActQry");
            int iRetCode = 0;
            try
            {

                string strSQL = "from {0} where 1=1";
                strSQL = IHDFormatSQL.FormatSQL(strSQL, "ActIndex T1");
                if (clsVitalSignActQry.dtActTimeFrom != null)
                {
                    // With bol true, the lower bound tests ActEndTime with a strict >: rows that
                    // end after From, or have no end time, are kept. For example, From 10:00 keeps
                    // a row with ActTime 08:00 and ActEndTime 11:00, which the false branch would
                    // drop.
                    if (bol)
                    {
                        strSQL = strSQL + string.Format(" and ({0}>to_date('"
                            + clsVitalSignActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') or {1} is null)", "T1.ActEndTime", "T1.ActEndTime");
                    }
                    else
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('"
                            + clsVitalSignActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss')",
                            "T1.ActTime");
                    }
                }
                // The upper bound always tests ActTime, whichever branch bol chose.
                if (clsVitalSignActQry.dtActTimeTo != null)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('"
                        + clsVitalSignActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT) + "','yyyy-MM-dd hh24:mi:ss') ",
                        "T1.ActTime");
                }
                if ((clsVitalSignActQry.strActCode != null)
                    && (clsVitalSignActQry.strActCode != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActCode", clsVitalSignActQry.strActCode);
                }

                // This overload can filter on ActKeyword but has no Index1–3, VisitId or VisitDate
                // filters.
                if ((clsVitalSignActQry.strActKeyWord != null)
                    && (clsVitalSignActQry.strActKeyWord != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActKeyword", clsVitalSignActQry.strActKeyWord);
                }
                if ((clsVitalSignActQry.strActStatusCode != null)
                    && (clsVitalSignActQry.strActStatusCode != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActStatusCode", clsVitalSignActQry.strActStatusCode);
                }
                if ((clsVitalSignActQry.strActSubClassCode != null)
                    && (clsVitalSignActQry.strActSubClassCode != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActSubclassCode", clsVitalSignActQry.strActSubClassCode);
                }
                if ((clsVitalSignActQry.strObjectID != null)
                    && (clsVitalSignActQry.strObjectID != string.Empty))
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ObjectId", clsVitalSignActQry.strObjectID);
                }
                iRetCode = clsDAO.Load(strSQL, ref clsListActIndexInfo);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Runs one query per IHDActQry in list order and appends each result set to
        /// clsListActIndex. The list is created if null but is not cleared otherwise, so any
        /// entries already in it stay in front.
        /// </summary>
        public int GetActIndexByQueryList(IHDActQueryList clsListActQry, ref IHDActIndexInfoList clsListActIndex)
        {
            if (clsValidate.NullValueOfValidate(clsListActQry))
                throw new CIHDDBInvalidParamExp("clsListActQry");
            if (clsListActIndex == null)
                clsListActIndex = new IHDActIndexInfoList();
            int iRetCode = 0;
            try
            {

                string strSQL, strDtFrom, strDtTo;
                IHDActIndexInfoList clsListIndexTemp;
                foreach (IHDActQry clsActQry in clsListActQry)
                {
                    // A null entry aborts the whole batch; rows appended from earlier entries
                    // remain in the caller's list object.
                    if (clsActQry == null)
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry");
                    }
                    // strSQL is rebuilt from scratch for each entry, so filters never carry over
                    // from one query to the next.
                    strSQL = "from {0} where 1 = 1";
                    strSQL = IHDFormatSQL.FormatSQL(strSQL, "ActIndex T1");

                    if (clsActQry.dtActTimeFrom != null)
                    {
                        strDtFrom = clsActQry.dtActTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')", "T1.ActTime");
                    }
                    if (clsActQry.dtActTimeTo != null)
                    {
                        strDtTo = clsActQry.dtActTimeTo.Value.ToString(DATE_TIME_FORMAT);
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')", "T1.ActTime");
                    }
                    if (clsActQry.dtModifyTimeFrom != null)
                    {
                        strDtFrom = clsActQry.dtModifyTimeFrom.Value.ToString(DATE_TIME_FORMAT);
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss')", "T1.ActLastModifyTime");
                    }
                    if (clsActQry.dtModifyTimeTo != null)
                    {
                        strDtTo = clsActQry.dtModifyTimeTo.Value.ToString(DATE_TIME_FORMAT);
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')", "T1.ActLastModifyTime");
                    }

                    if ((clsActQry.strObjectID != null)
                        && (clsActQry.strObjectID != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ObjectId", clsActQry.strObjectID);
                    }
                    if ((clsActQry.strActCode != null)
                        && (clsActQry.strActCode != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActCode", clsActQry.strActCode);
                    }
                    if ((clsActQry.strIndex1 != null)
                        && (clsActQry.strIndex1 != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.Index1", clsActQry.strIndex1);
                    }
                    if ((clsActQry.strIndex2 != null)
                        && (clsActQry.strIndex2 != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.Index2", clsActQry.strIndex2);
                    }
                    if ((clsActQry.strIndex3 != null)
                        && (clsActQry.strIndex3 != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.Index3", clsActQry.strIndex3);
                    }
                    if ((clsActQry.strActSubClassCode != null)
                        && (clsActQry.strActSubClassCode != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActSubclassCode", clsActQry.strActSubClassCode);
                    }
                    if (clsActQry.nVisitID != null)
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsActQry.nVisitID, "T1.VisitId");
                    }
                    if (clsActQry.dtVisitDate != null)
                    {
                        strDtFrom = clsActQry.dtVisitDate.Value.Date.ToString(DATE_TIME_FORMAT);
                        strDtTo = clsActQry.dtVisitDate.Value.Date.AddDays(1).ToString(DATE_TIME_FORMAT);
                        // This whole clause goes to IHDFormatSQL.FormatSQL with no placeholder
                        // arguments, and the column names are written inline.
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and T1.VisitDate>=to_date('" + strDtFrom + "','yyyy-MM-dd hh24:mi:ss') and T1.VisitDate<to_date('" + strDtTo + "','yyyy-MM-dd hh24:mi:ss')");
                    }
                    if ((clsActQry.strActStatusCode != null)
                       && (clsActQry.strActStatusCode != string.Empty))
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ActStatusCode", clsActQry.strActStatusCode);
                    }
                    if (clsActQry.lActID != null)
                    {
                        strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}=" + clsActQry.lActID, "T1.ActId");
                    }

                    // A fresh temporary list for each query keeps its result set separate until it
                    // is merged.
                    clsListIndexTemp = new IHDActIndexInfoList();
                    iRetCode = clsDAO.Load(strSQL, ref clsListIndexTemp);

                    // A query with no match adds one null placeholder, so each query fills at
                    // least one slot. For example, three queries returning 2, 0 and 1 rows append
                    // [a1, a2, null, c1].
                    if (clsListIndexTemp.Count > 0)
                        clsListActIndex.AddRange(clsListIndexTemp.ToArray());
                    else
                        clsListActIndex.Add(null);
                }
                // The return value is the final list length, counting placeholders and any entries
                // present before the call; in the example above, a list that started empty gives
                // 4.
                iRetCode = clsListActIndex.Count;
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Fetches in one HQL statement every ActIndex row that matches any of the given queries.
        /// Each query adds one parenthesised group that requires ObjectId, Index1, Index2, Index3
        /// and VisitId to match together.
        /// </summary>
        public int GetOrderCheckActIndexByQueryList(IHDActQueryList clsListActQry, ref IHDActIndexInfoList clsListActIndex)
        {
            if (clsValidate.NullValueOfValidate(clsListActQry))
                throw new CIHDDBInvalidParamExp("clsListActQry");
            int iRetCode = 0;
            try
            {
                string strSQL, strTmp;
                strSQL = "from {0} where 1 = 1";
                strSQL = IHDFormatSQL.FormatSQL(
                        strSQL, "ActIndex T1");
                strTmp = string.Empty;
                foreach (IHDActQry clsActQry in clsListActQry)
                {
                    if (clsActQry == null)
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry");
                    }

                    string substr = string.Empty;

                    // All five fields are required here; a missing one throws
                    // CIHDDBInvalidParamExp before any query runs.
                    if ((clsActQry.strObjectID == null)
                        || (clsActQry.strObjectID == string.Empty))
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry.strObjectID");
                    }
                    if ((clsActQry.strIndex1 == null)
                        || (clsActQry.strIndex1 == string.Empty))
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry.strIndex1");
                    }
                    if ((clsActQry.strIndex2 == null)
                        || (clsActQry.strIndex2 == string.Empty))
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry.strIndex2");
                    }
                    if ((clsActQry.strIndex3 == null)
                        || (clsActQry.strIndex3 == string.Empty))
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry.strIndex3");
                    }
                    if (clsActQry.nVisitID == null)
                    {
                        throw new CIHDDBInvalidParamExp("clsActQry.nVisitID");
                    }
                    
                    // Each group opens with "(" and ends with ") or"; two queries build " (A...)
                    // or (B...) or".
                    substr = substr + IHDFormatSQL.FormatSQL(
                       " ({0}={1}", "T1.ObjectId", clsActQry.strObjectID);
                    substr = substr + IHDFormatSQL.FormatSQL(
                       " and {0}={1}", "T1.Index1", clsActQry.strIndex1);
                    substr = substr + IHDFormatSQL.FormatSQL(
                       " and {0}={1}", "T1.Index2", clsActQry.strIndex2);
                    substr = substr + IHDFormatSQL.FormatSQL(
                       " and {0}={1}", "T1.Index3", clsActQry.strIndex3);
                    substr = substr + IHDFormatSQL.FormatSQL(
                       " and {0}=" + clsActQry.nVisitID + ") or", "T1.VisitId");

                    strTmp += substr;
                    
                }
                // Cutting the last three characters removes the trailing " or", leaving " (A...)
                // or (B...)" to wrap in the outer parentheses.
                if (strTmp.Length > 0)
                {
                    strTmp = strTmp.Substring(0, strTmp.Length - 3);
                }
                strSQL = strSQL + " and (" + strTmp + ")";
                // clsListActIndex goes to the DAO unchanged, with no null check or reset here, and
                // the DAO's result code is returned.
                iRetCode = clsDAO.Load(strSQL, ref clsListActIndex);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }

        /// <summary>
        /// Reads the next value of the Oracle sequence ACT_INDEX_ACT_ID_SEQ from dual into lActID.
        /// Each call consumes a value, so an ID that is fetched but never inserted is skipped for
        /// good.
        /// </summary>
        public int FetchNewActID(ref long lActID)
        {
            int iRetCode = 0;
            try
            {
                string strSQL = "select ACT_INDEX_ACT_ID_SEQ.nextval FROM dual";
                iRetCode = clsDAO.FetchNewID(strSQL, ref lActID);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }
        #endregion

        #region 历史数据迁移

        /// <summary>
        /// Passes strPatientID to clsDAO.ExecProc without validating it and returns the DAO's
        /// result code. Failures are logged and wrapped as in the other methods.
        /// </summary>
        public int ImportHistoryData(string strPatientID)
        {
            int iRetCode = 0;
            try
            {
                iRetCode = clsDAO.ExecProc(strPatientID);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return iRetCode;
        }
        #endregion
    }
}
