/*
 * Queries exam records by joining ExamMaster, ExamItems and ExamImageIndex on exam number and
 * handing the query to IHDExamRecordDAO. The DAO fills the caller's list and returns the count.
 * Filters on patient ID, exam ID and exam class are each added only when provided. Errors are
 * logged and rethrown wrapped in CIHDDBException.
 */
using System;
using System.Text;
using EMRS.DataModel;


namespace DataDeal.IHDDataView
{
    /// <summary>
    /// 检验记录列表规则类
    /// </summary>
    public class IHDExamRecordRules : CIHDDBBase, IValidatenable<IHDExamRecordValidate>
    {
        private IHDExamRecordDAO clsDAO;

        private IHDExamRecordValidate clsValidate;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="clsDAO">检验记录列表数据访问对象类</param>
        public IHDExamRecordRules(IHDExamRecordDAO clsDAO)
        {
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 设置检验记录列表数据验证类
        /// </summary>
        /// <param name="validateClass">检验记录列表数据验证类</param>
        public void SetValidate(IHDExamRecordValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        /// <summary>
        /// 显示影像检验数据表中的全部数据
        /// </summary>
        /// <param name="clsExamQry">检验查询条件类</param>
        /// <param name="clsListExamRecord">检验记录列表类</param>
        /// <returns>int型,返回从数据库中检索出检验记录的个数</returns>
        public int GetExamInfo(IHDExamQry clsExamQry, ref IHDExamRecordList clsListExamRecord)
        {
            // The query object is required and is checked before the try, so SetValidate must
            // already have been called. The list itself is not checked here and goes straight to
            // the DAO.
            if (clsValidate.NullValueOfValidate(clsExamQry)) throw new CIHDDBInvalidParamExp("clsExamQry");
            int iReturnValue = 0;

            try
            {
                StringBuilder stbSQL = new StringBuilder();
                // Both joins are written as WHERE equalities, so an exam that lacks either an item
                // row or an image index row is not returned.
                string strSQLFormat = @"select {0},{1},{2},{3},{4} from {5},{6},{7} where {8} = {9} and {10} = {11} ";
                stbSQL.Append(IHDFormatSQL.FormatSQL(strSQLFormat, "T1.PatientLocalId", "T1.ExamClass", "T1.ExamDateTime"
                                                                 , "T2.ExamItem", "T3.ImageType", "ExamMaster T1", "ExamItems T2"
                                                                 , "ExamImageIndex T3", "T1.ExamNo", "T2.Id.ExamNo", "T1.ExamNo", "T3.ExamNo"));

                //添加病人ID条件
                if (clsExamQry.strPatientID != null && clsExamQry.strPatientID != string.Empty)
                {
                    stbSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.PatientId", clsExamQry.strPatientID));
                }

                //添加检验号条件
                if (clsExamQry.strExamID != null && clsExamQry.strExamID != string.Empty)
                {
                    // The exam ID is compared with PatientLocalId, the same column that comes
                    // first in the select list.
                    stbSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.PatientLocalId", clsExamQry.strExamID));
                }

                //添加检验类别代码条件
                if (clsExamQry.strExamClass != null && clsExamQry.strExamClass != string.Empty)
                {
                    stbSQL.Append(IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.ExamClass", clsExamQry.strExamClass));
                }

                //执行查询
                iReturnValue = this.clsDAO.Load(stbSQL.ToString(), ref clsListExamRecord);
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return iReturnValue;
        }
    }
}
