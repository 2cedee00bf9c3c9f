/*
 * Inserts, deletes and reads DiagnosticCategory rows for one patient visit through
 * DiagnosticCategoryDAO. Each method checks its arguments inside a try, so both rejected arguments
 * and DAO failures are logged and reach the caller as CIHDDBException. Insert maps the
 * IHDDiagnosisCategory model onto the composite key fields, and delete and read build HQL that
 * selects by patient ID and visit number.
 */
using System;
using ModelMapping;
using EMRS.DataModel;
namespace DataDeal.IHDDiagInfo
{
    /// <summary>
    /// 注释：诊断表的操作
    /// </summary>
    public class DiagnosticCategoryRules:CIHDDBBase, IValidatenable<DiagnosticCategoryValidate>
    {
        #region 业务中需要引用的变量

        private DiagnosticCategoryDAO diagnosticCategoryDAO;
        private DiagnosticCategoryValidate diagnosticCategoryValidate;
        #endregion

        #region IValidatenable<DiagnosticCategoryValidate> 成员

        /// <summary>
        /// 注释：诊断表的输入验证
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(DiagnosticCategoryValidate validateClass)
        {
            diagnosticCategoryValidate = validateClass;
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 注释：构造函数
        /// </summary>诊断表的操作
        /// <param name="_examItemDAO"></param>
        public DiagnosticCategoryRules(DiagnosticCategoryDAO _examItemDAO)
        {
            diagnosticCategoryDAO = _examItemDAO;
        }
        #endregion

        #region 成员方法
        /// <summary>
        ///  注释：插入新的诊断记录信息
        /// </summary>诊断表的操作
        /// <param name="clsDiagnosisCategory">表对应的类型</param>
        /// <returns>返回值1代表更新成功，0代表更新失败</returns>
        public int InsertDiagnosisCategory(IHDDiagnosisCategory clsDiagnosisCategory)
        {
            //设置默认的返回值参数0，表示未成功更新。
            int nReturn = 0;
            try
            {
                if (clsDiagnosisCategory == null)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory");
                }
                if (clsDiagnosisCategory.strPatientID == null || clsDiagnosisCategory.strPatientID == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory.strPatientID");
                }
                // A visit number of 0 passes; only null or negative values are rejected.
                if (clsDiagnosisCategory.nVisitID == null || clsDiagnosisCategory.nVisitID < 0)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory.nVisitID");
                }
                if (clsDiagnosisCategory.strDiagnosisCode == null || clsDiagnosisCategory.strDiagnosisCode == string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory.strDiagnosisCode");
                }

                DiagnosticCategory clsObjfullDiagnosticcategory = new DiagnosticCategory();//新建对应要加新的对象
                clsObjfullDiagnosticcategory.Id = new DiagnosticCategoryId();//创建一个实体的ID

                //定义具体信息
                //赋值具体信息
                clsObjfullDiagnosticcategory.Id.PatientId = clsDiagnosisCategory.strPatientID;
                clsObjfullDiagnosticcategory.Id.VisitId = (decimal)clsDiagnosisCategory.nVisitID.Value;
                // The diagnosis type enum is cast to a character and stored as a one-character
                // string, so an underlying value of 65 becomes "A".
                clsObjfullDiagnosticcategory.Id.DiagnosisType = ((char?)clsDiagnosisCategory.eDiagnosisType).ToString();
                // nDiagnosisNo is not among the checked fields, so a null value makes .Value throw
                // InvalidOperationException, which the catch logs and wraps.
                clsObjfullDiagnosticcategory.Id.DiagnosisNo = (decimal)clsDiagnosisCategory.nDiagnosisNo.Value;
                clsObjfullDiagnosticcategory.Id.DiagnosisCode = clsDiagnosisCategory.strDiagnosisCode;
                // Once Save returns, the result is set to 1; every failure throws instead, so the
                // method never returns 0 normally.
                diagnosticCategoryDAO.Save(clsObjfullDiagnosticcategory);

                //设置返回值标志
                nReturn = 1;
            }
            catch (Exception ex)
            {
                // Logging happens before wrapping, so the original exception is recorded even
                // though callers see only CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            //返回成功与否的参数给上层应用
            return nReturn;
        }


        /// <summary>
        ///  注释：删除诊断记录信息
        /// </summary>诊断表的操作
        /// <param name="clsDiagnosisCategory">表对应的类型</param>
        /// <returns>返回值1代表更新成功，0代表更新失败</returns>
        public int DeleteDiagnosisCategory(IHDDiagnosisCategory clsDiagnosisCategory)
        {
            //设置默认的返回值参数0，表示未成功更新。
            int nReturn = 0;
            try
            {
                if(clsDiagnosisCategory==null)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory");
                }
                if(clsDiagnosisCategory.strPatientID ==null || clsDiagnosisCategory.strPatientID==string.Empty)
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory.strPatientID");
                }
                if(clsDiagnosisCategory.nVisitID==null || clsDiagnosisCategory.nVisitID <0 )
                {
                    throw new CIHDDBInvalidParamExp("clsDiagnosisCategory.nVisitID");
                }
                //利用病人ID和住院ID删除整个诊断信息
                string strsql = "";
                // All diagnoses of the visit are removed, whatever their type, number or code;
                // patient AB'C and visit 2 give from DiagnosticCategory a where
                // a.Id.PatientId='AB''C' and a.Id.VisitId=2.
                strsql = "from DiagnosticCategory a where a.Id.PatientId='"
                    + clsDiagnosisCategory.strPatientID.Replace("'", "''") + "' and a.Id.VisitId=" + clsDiagnosisCategory.nVisitID;
                //删除该病人该次住院的诊断记录
                nReturn = diagnosticCategoryDAO.Delete(strsql);

                
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            //返回成功与否的参数给上层应用
            return nReturn;
        }
        #region 诊断信息查询操作
        /// <summary>
        ///  业务逻辑：按病人住院次数取出该次住院所有诊断信息；
        /// </summary>
        /// <param name="strPatID">病人住院号码</param>
        /// <param name="nVisitID">住院次数</param>
        /// <param name="clslistDiagnosticcategory">诊断结构列表</param>
        /// <returns>返回取出的记录数</returns>
        public int GetDiagnosticcategory(string strPatID, int nVisitID, ref IHDDiagnosisCategoryList clslistDiagnosticcategory)
        {
            //标的取出的记录数
            int nTotalCount = 0;
            try
            {
                //检验传入病人的ID
                if (strPatID == null || strPatID == string.Empty) throw new CIHDDBInvalidParamExp("strPatID");
                // The list must already exist, because it is cleared and then passed to the DAO by
                // reference; any visit number is accepted, and results are sorted by diagnosis
                // type and then by code.
                if (clslistDiagnosticcategory == null) throw new CIHDDBInvalidParamExp("clslistDiagnosticcategory");
                //执行具体业务
                string strhql = "from DiagnosticCategory a where a.Id.PatientId='" + strPatID.Replace("'", "''") + "' and a.Id.VisitId=" + nVisitID + " order by a.Id.DiagnosisType,a.Id.DiagnosisCode";
                //先清空
                clslistDiagnosticcategory.Clear();
                //调用DAO取出信息,证明成功
                nTotalCount = diagnosticCategoryDAO.GetDiagnosticcategory(strhql, ref clslistDiagnosticcategory);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            //返回取出的记录数
            return nTotalCount;
        }
        #endregion
        #endregion
    }
}
