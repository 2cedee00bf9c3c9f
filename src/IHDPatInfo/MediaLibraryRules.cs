/*
 * Holds the business logic for media records: searching, fetching new serial numbers, inserting,
 * updating and deleting. Each public method either builds an Oracle-style SQL string or maps an
 * IHDMediaLibraryInfo onto a MediaLibrary entity, then hands the work to the injected
 * MediaLibraryDAO. All of them share one error path: any exception is logged through AddLog and
 * rethrown wrapped in CIHDDBException. The public methods return the DAO's integer result, or 0
 * when no DAO call is made.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 多媒体信息
    /// </summary>
    public class MediaLibraryRules : CIHDDBBase, IValidatenable<MediaLibraryValidate>
    {
        #region 参数
        /// <summary>
        /// Supplied by the constructor; every database read and write in this class goes through
        /// it.
        /// </summary>
        MediaLibraryDAO _DAO;
        MediaLibraryValidate _Validate;
        #endregion

        public MediaLibraryRules(MediaLibraryDAO DAO)
        {
            this._DAO = DAO;
        }

        #region IValidatenable<MediaLibraryValidate> 成员

        public void SetValidate(MediaLibraryValidate validateClass)
        {
            this._Validate = validateClass;
        }

        #endregion

        #region 多媒体
        /// <summary>
        /// 查询多媒体信息
        /// </summary>
        /// <param name="clsMediaLibraryQry">查询条件</param>
        /// <param name="clsListMediaLibraryInfo">返回结果集</param>
        public int SearchMediaLibrary(IHDMediaLibraryQry clsMediaLibraryQry, ref IHDMediaLibraryInfoList clsListMediaLibraryInfo)
        {
            int iRet = 0;
            try
            {
                // The (+) markers are Oracle outer joins, so media rows with no matching
                // MEDIA_TYPE_DICT or CLINIC_ITEM_CLASS_DICT entry are still returned, with a null
                // MEDIA_NAME or CLASS_NAME.
                string strSql = @"select MEDIA_LIBRARY.MEDIA_TYPE,MEDIA_LIBRARY.SERIAL_NO,MEDIA_LIBRARY.VISIT_ID,MEDIA_LIBRARY.APPLY_SHEET_NO,MEDIA_LIBRARY.CLASS_TYPE,MEDIA_LIBRARY.KEY_WORD,MEDIA_LIBRARY.MEMO, MEDIA_LIBRARY.PATIENT_ID,MEDIA_LIBRARY.SRC,MEDIA_LIBRARY.TITLE,MEDIA_LIBRARY.ENTER_DATE,CLINIC_ITEM_CLASS_DICT.CLASS_NAME,MEDIA_TYPE_DICT.MEDIA_NAME from {0},{1},{2} where {3}={4}(+) and {5}={6}(+)";
                strSql = IHDFormatSQL.FormatSQL(strSql, new object[] { "MEDIA_LIBRARY", "MEDIA_TYPE_DICT", "CLINIC_ITEM_CLASS_DICT", 
                                                                       "MEDIA_LIBRARY.MEDIA_TYPE", "MEDIA_TYPE_DICT.MEDIA_CODE", "MEDIA_LIBRARY.CLASS_TYPE", "CLINIC_ITEM_CLASS_DICT.CLASS_CODE"});

                // These checks sit inside the try, so a null argument is also logged and reaches
                // the caller as a CIHDDBException, not as the raw CIHDDBInvalidParamExp.
                if (clsMediaLibraryQry == null)
                {
                    throw new CIHDDBInvalidParamExp("clsMediaLibraryQry");
                }
                if (clsListMediaLibraryInfo == null)
                {
                    throw new CIHDDBInvalidParamExp("clsListMediaLibraryInfo");
                }

                // Each non-empty string filter adds one "and" condition, so filters combine by
                // intersection; a null or empty field adds nothing, and an all-empty query returns
                // every row.
                if (string.IsNullOrEmpty(clsMediaLibraryQry.strPatientID) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}='" + EscapeSqlValue(clsMediaLibraryQry.strPatientID) + "'",
                                                    new object[] { "MEDIA_LIBRARY.PATIENT_ID" });
                }

                if (string.IsNullOrEmpty(clsMediaLibraryQry.strApplySheetNO) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}='" + EscapeSqlValue(clsMediaLibraryQry.strApplySheetNO) + "'",
                                                    new object[] { "MEDIA_LIBRARY.APPLY_SHEET_NO" });
                }

                if (string.IsNullOrEmpty(clsMediaLibraryQry.strClassType) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}='" + EscapeSqlValue(clsMediaLibraryQry.strClassType) + "'",
                                                    new object[] { "MEDIA_LIBRARY.CLASS_TYPE" });
                }

                // Free-text fields are matched as substrings, for example a keyword of abc becomes
                // like '%abc%'.
                if (string.IsNullOrEmpty(clsMediaLibraryQry.strKeyWord) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0} like '%" + EscapeSqlValue(clsMediaLibraryQry.strKeyWord) + "%'",
                                                    new object[] { "MEDIA_LIBRARY.KEY_WORD" });
                }

                if (string.IsNullOrEmpty(clsMediaLibraryQry.strMemo) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0} like '%" + EscapeSqlValue(clsMediaLibraryQry.strMemo) + "%'",
                                                    new object[] { "MEDIA_LIBRARY.MEMO" });
                }

                if (string.IsNullOrEmpty(clsMediaLibraryQry.strTitle) == false)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0} like '%" + EscapeSqlValue(clsMediaLibraryQry.strTitle) + "%'",
                                                    new object[] { "MEDIA_LIBRARY.TITLE" });
                }

                // The nullable numeric filters are concatenated without quotes, for example a
                // media type of 3 gives "and MEDIA_LIBRARY.MEDIA_TYPE=3".
                if (clsMediaLibraryQry.nMediaType != null)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}="+clsMediaLibraryQry.nMediaType,
                                                    new object[] { "MEDIA_LIBRARY.MEDIA_TYPE" });
                }

                if (clsMediaLibraryQry.nVisitID != null)
                {
                    strSql += IHDFormatSQL.FormatSQL(" and {0}=" + clsMediaLibraryQry.nVisitID,
                                                    new object[] { "MEDIA_LIBRARY.VISIT_ID" });
                }
                //enter_date按时间
                strSql += IHDFormatSQL.FormatSQL(" order by {0} asc,{1} asc,{2} asc",
                                                new object[] {"MEDIA_LIBRARY.APPLY_SHEET_NO",
                                                              "MEDIA_LIBRARY.MEDIA_TYPE",
                                                              "MEDIA_LIBRARY.ENTER_DATE"});
                // The DAO runs the finished statement and fills the ref list. Rows arrive sorted
                // by apply sheet number, then media type, then enter date, all ascending.
                iRet = _DAO.SearchMediaLibrary(strSql, ref clsListMediaLibraryInfo);
            }
            catch (Exception ex)
            {
                // Logging comes before wrapping, so the original exception is recorded even though
                // callers only see CIHDDBException.
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            finally
            {
            }
            return iRet;
        }

        /// <summary>
        /// 获取下一个主键值
        /// </summary>
        /// <param name="lSerialNo">返回的主键值</param>
        public int FetchMediaLibrarySerialNo(ref long lSerialNo)
        {
            int iRet = 0;
            try
            {
                // Reads the next value of the Oracle sequence from dual. This is how a new serial
                // number is obtained before InsertMediaLibrary, which needs nSerialNO to be set.
                string strSql = "select MEDIA_LIBRARY_SEQ.NEXTVAL from dual";

                iRet = _DAO.FetchMediaLibrarySerialNo(strSql, ref lSerialNo);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }

        /// <summary>
        /// 写多媒体信息
        /// </summary>
        /// <param name="clsMediaLibraryInfo">多媒体信息</param>
        public int InsertMediaLibrary(IHDMediaLibraryInfo clsMediaLibraryInfo)
        {
            int iRet = 0;
            try
            {
                // If nSerialNO has no value, the conversion throws, and that error is wrapped like
                // any other.
                MediaLibrary mediaLibrary = ConverIHDToEntity(clsMediaLibraryInfo);
                iRet = _DAO.InsertMediaLibrary(mediaLibrary);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }

        /// <summary>
        /// 删除多媒体
        /// </summary>
        /// <param name="clsDeleteMediaLibInfoList">要删除的多媒体信息集合</param>
        public int DeleteMediaLibrary(IHDMediaLibraryInfoList clsDeleteMediaLibInfoList)
        {
            int iRet = 0;
            try
            {
                // An empty list skips the DAO entirely and returns 0. A null list throws and is
                // wrapped.
                if (clsDeleteMediaLibInfoList.Count > 0)
                {
                    // The filter names the MediaLibrary entity with alias T and its SerialNo
                    // property, not the MEDIA_LIBRARY table columns used in the search.
                    string strSql = "from {0} T where ";
                    strSql = IHDFormatSQL.FormatSQL(strSql, new object[] { "MediaLibrary" });

                    foreach (IHDMediaLibraryInfo clsInfo in clsDeleteMediaLibInfoList)
                    {
                        // Serials 5 and 7 build "T.SerialNo =5 or T.SerialNo =7 or ", so any
                        // listed serial matches.
                        strSql += IHDFormatSQL.FormatSQL("{0} =" + clsInfo.nSerialNO + " or ", new object[] { "T.SerialNo" });
                    }
                    // Cuts the last three characters, "or ", leaving only a trailing space after
                    // the final condition.
                    strSql = strSql.Substring(0, strSql.Length - 3);
                    
                    iRet = _DAO.DeleteMediaLibrary(strSql);
                }
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }


        /// <summary>
        /// 更新多媒体
        /// </summary>
        /// <param name="clsMediaLibraryInfo">要更新的多媒体</param>
        public int UpdateMediaLibrary(IHDMediaLibraryInfo clsMediaLibraryInfo)
        {
            int iRet = 0;
            try
            {
                iRet = _DAO.UpdateMediaLibrary(Trans(clsMediaLibraryInfo));
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iRet;
        }
        #endregion

        #region methods
        /// <summary>
        /// 转化MediaLibrary
        /// </summary>
        private static MediaLibrary ConverIHDToEntity(IHDMediaLibraryInfo clsMediaLibraryInfo)
        {
            // Builds a new, unsaved entity from every field, including SerialNo, so the caller's
            // serial number becomes the key of the inserted row.
            MediaLibrary clsMediaLibrary = new MediaLibrary();
            clsMediaLibrary.ApplySheetNo = clsMediaLibraryInfo.strApplySheetNO;
            clsMediaLibrary.ClassType = clsMediaLibraryInfo.strClassType;
            clsMediaLibrary.EnterDate = clsMediaLibraryInfo.dtEnterDate;
            clsMediaLibrary.KeyWord = clsMediaLibraryInfo.strKeyWord;
            clsMediaLibrary.MediaType = clsMediaLibraryInfo.nMediaType;
            clsMediaLibrary.Memo = clsMediaLibraryInfo.strMemo;
            clsMediaLibrary.PatientId = clsMediaLibraryInfo.strPatientID;
            // .Value throws when nSerialNO is null.
            clsMediaLibrary.SerialNo = clsMediaLibraryInfo.nSerialNO.Value;
            clsMediaLibrary.Src = clsMediaLibraryInfo.strSrc;
            clsMediaLibrary.Title = clsMediaLibraryInfo.strTitle;
            clsMediaLibrary.VisitId = clsMediaLibraryInfo.nVisitID;
            return clsMediaLibrary;
        }

        /// <summary>
        /// Used by UpdateMediaLibrary: loads the stored entity by serial number, then overwrites
        /// each listed field, including with nulls. SerialNo and any entity fields not listed keep
        /// their loaded values.
        /// </summary>
        public MediaLibrary Trans(IHDMediaLibraryInfo clsMediaLibraryInfo)
        {
            MediaLibrary clsMediaLibrary = new MediaLibrary();
            clsMediaLibrary = _DAO.Load(clsMediaLibraryInfo.nSerialNO.Value);
            clsMediaLibrary.ApplySheetNo = clsMediaLibraryInfo.strApplySheetNO;
            clsMediaLibrary.ClassType = clsMediaLibraryInfo.strClassType;
            clsMediaLibrary.EnterDate = clsMediaLibraryInfo.dtEnterDate;
            clsMediaLibrary.KeyWord = clsMediaLibraryInfo.strKeyWord;
            clsMediaLibrary.MediaType = clsMediaLibraryInfo.nMediaType;
            clsMediaLibrary.Memo = clsMediaLibraryInfo.strMemo;
            clsMediaLibrary.PatientId = clsMediaLibraryInfo.strPatientID;
            clsMediaLibrary.Src = clsMediaLibraryInfo.strSrc;
            clsMediaLibrary.Title = clsMediaLibraryInfo.strTitle;
            clsMediaLibrary.VisitId = clsMediaLibraryInfo.nVisitID;
            return clsMediaLibrary;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string strValue)
        {
            // Doubles single quotes so a value stays inside its SQL literal, for example a'b
            // becomes a''b. Callers only pass non-empty strings.
            return strValue.Replace("'", "''");
        }
        #endregion
    }
}
