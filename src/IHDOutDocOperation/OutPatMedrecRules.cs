/*
 * Rules layer for outpatient medical records and DiseaseDict templates. It checks parameters with
 * OutPatMedrecValidate, builds HQL with string values quoted, and passes the work to
 * OutPatMedrecDAO, returning the DAO's counts. SetValidate must be called before any method,
 * because every method checks its parameters first. The checks sit outside the try blocks, so
 * CIHDDBInvalidParamExp reaches callers unlogged and unwrapped, while DAO errors are logged and
 * rethrown as CIHDDBException.
 */
using System;
using NHibernate;
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDOutDocOperation
{
    /// <summary>
    /// 门诊医生工作站操作规则
    /// </summary>
    public class OutPatMedrecRules : CIHDDBBase,IValidatenable<OutPatMedrecValidate>
    {
        /// <summary>
        /// 持有数据库操作对象
        /// </summary>
        private OutPatMedrecDAO clsDAO = null;

        /// <summary>
        /// 持有数据校验对象
        /// </summary>
        private OutPatMedrecValidate clsValidate = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="clsDAO">数据库操作对象</param>
        public OutPatMedrecRules(OutPatMedrecDAO clsDAO)
        {
            //获取数据库操作对象
            this.clsDAO = clsDAO;
        }

        /// <summary>
        /// 定义校验方法
        /// </summary>
        /// <param name="validateClass">门诊医生工作站数据校验对象</param>
        public void SetValidate(OutPatMedrecValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 转义查询语句中的字符串值
        /// </summary>
        private static string EscapeHqlValue(string strValue)
        {
            // Doubles single quotes so a value cannot end its HQL literal: ab'c becomes ab''c.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        #region IOutPatMedrec 成员

        /// <summary>
        /// 查询病历信息
        /// </summary>
        /// <param name="strPatientId">病人ID号</param>
        /// <param name="nOutpId">门诊号</param>
        /// <param name="clsOutpMedrec">门诊病历对象</param>
        /// <returns>病历对象记录数</returns>
        public int GetPatMedrec(string strPatientId, int nOutpId, ref IHDOutpMedrec clsOutpMedrec)
        {
            // This check throws before the try block, so the caller gets CIHDDBInvalidParamExp
            // unwrapped.
            if (clsValidate.NullValueOfValidate(strPatientId))
                throw new CIHDDBInvalidParamExp("strPatientId");

            if (clsValidate.NullValueOfValidate(nOutpId))
                throw new CIHDDBInvalidParamExp("nOutpId");

            int nRet = 0;
            try
            {
                //组织查询语句（这里不采用属性形式拼装sql，防止lookup查不出数据）
                string strHSql = " from OutpMedrec t where t.Id.PatientId='" + EscapeHqlValue(strPatientId)
                    + "' and t.Id.OutpId=" + nOutpId + " ";
                // The DAO fills the caller's object through ref; its return value is passed back
                // unchanged.
                nRet = clsDAO.Load(strHSql, ref clsOutpMedrec);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 保存病历信息
        /// </summary>
        /// <param name="clsOutpMedrec">门诊病历对象</param>
        /// <returns>受影响行数</returns>
        public int SavePatMedrec(IHDOutpMedrec clsOutpMedrec)
        {
            //对数据校验
            if (clsValidate.NullValueOfValidate(clsOutpMedrec.strPatientId))
                throw new CIHDDBInvalidParamExp("clsOutpMedrec.strPatientId");

            if (clsValidate.NullValueOfValidate(clsOutpMedrec.nOutpId))
                throw new CIHDDBInvalidParamExp("clsOutpMedrec.nOutpId");

            int nRet = 0;
            try
            {
               nRet= clsDAO.SavePatMedrec(clsOutpMedrec); 
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 根据病人ID号查询病历列表
        /// </summary>
        /// <param name="strPatientId">病人ID号</param>
        /// <param name="clsOutpMedrecList">门诊病历列表</param>
        /// <returns>病历对象记录数</returns>
        public int GetPatMedrecList(string strPatientId, ref IHDOutpMedrecList clsOutpMedrecList)
        {
            if (clsValidate.NullValueOfValidate(strPatientId))
                throw new CIHDDBInvalidParamExp("strPatientId");

            int nRet = 0;
            try
            {
                //组织查询语句（这里不采用属性形式拼装sql，防止lookup查不出数据）
                string strHSql = " from OutpMedrec t where t.Id.PatientId='" + EscapeHqlValue(strPatientId) + "' ";
                nRet = clsDAO.Load(strHSql, ref clsOutpMedrecList);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 更新病历信息
        /// </summary>
        /// <param name="clsOutpMedrec">病历实体类</param>
        /// <returns>受影响行数</returns>
        public int UpdatePatMedrec(IHDOutpMedrec clsOutpMedrec)
        {
            // Update requires the same two key fields as save.
            if (clsValidate.NullValueOfValidate(clsOutpMedrec.strPatientId))
                throw new CIHDDBInvalidParamExp("clsOutpMedrec.strPatientId");

            if (clsValidate.NullValueOfValidate(clsOutpMedrec.nOutpId))
                throw new CIHDDBInvalidParamExp("clsOutpMedrec.nOutpId");

            int nRet = 0;
            try
            {
                nRet = clsDAO.UpdatePatMedrec(clsOutpMedrec);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 保存病历模板
        /// </summary>
        /// <param name="clsDiseaseDict">病历模板实体类</param>
        /// <returns>受影响行数</returns>
        public int SaveMedrecTemplet(IHDDiseaseDict clsDiseaseDict)
        { 
            // Department, disease and symptom together identify a template, so all three are
            // required.
            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDeptCode))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDeptCode");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDisease))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDisease");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strSymptom))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strSymptom");

            int nRet = 0;
            try
            {
                nRet = clsDAO.SaveMedrecTemplet(clsDiseaseDict);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 获取病历模板信息
        /// </summary>
        /// <param name="strDeptCode">科室编号</param>
        /// <param name="clsDiseaseDictList">病历模板实体序列类</param>
        /// <returns>查询成功的门诊病历模板实体数目</returns>
        public int GetMedrecTemplets(string strDeptCode, ref IHDDiseaseDictList clsDiseaseDictList)
        {
            if (clsValidate.NullValueOfValidate(strDeptCode))
                throw new CIHDDBInvalidParamExp("strDeptCode");

            int nRet = 0;
            try
            {
                //组织查询语句（这里不采用属性形式拼装sql，防止lookup查不出数据）
                string strHSql = "FROM DiseaseDict T WHERE T.Id.DeptCode='" + EscapeHqlValue(strDeptCode) + "'";
                nRet = clsDAO.GetMedrecTemplets(strHSql, ref clsDiseaseDictList);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }

            return nRet;
        }

        /// <summary>
        /// 删除指定病历模板
        /// </summary>
        /// <param name="clsDiseaseDict"></param>
        /// <returns>受影响的记录数</returns>
        public int DeleteMedrecTemplet(IHDDiseaseDict clsDiseaseDict)
        {
            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDeptCode))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDeptCode");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDisease))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDisease");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strSymptom))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strSymptom");


            int nRet = 0;
            try
            {
                //组织语句
                string strHSql = "FROM DiseaseDict T WHERE T.Id.DeptCode='" + EscapeHqlValue(clsDiseaseDict.strDeptCode)
                    + "' AND T.Id.Disease='" + EscapeHqlValue(clsDiseaseDict.strDisease)
                    + "' AND T.Id.Symptom='" + EscapeHqlValue(clsDiseaseDict.strSymptom) + "'";

                nRet = clsDAO.DeleteMedrecTemplet(strHSql);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }

        /// <summary>
        /// 修改病历模板症状
        /// </summary>
        /// <param name="clsDiseaseDict"></param>
        /// <param name="strSymptom"></param>
        /// <returns>受影响的记录数</returns>
        public int UpdateMedrecTemplet(IHDDiseaseDict clsDiseaseDict,string strSymptom)
        {
            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDeptCode))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDeptCode");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strDisease))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strDisease");

            if (clsValidate.NullValueOfValidate(clsDiseaseDict.strSymptom))
                throw new CIHDDBInvalidParamExp("clsDiseaseDict.strSymptom");


            int nRet = 0;
            try
            {
                //组织语句
                string strHSql = "";
                // clsDiseaseDict.strSymptom is the new symptom and the strSymptom parameter is the
                // current one matched in the where clause: to rename symptom x to y, pass x as
                // strSymptom and y in the object. strSymptom is not checked; a null concatenates
                // as empty text, so the query then matches Symptom=''.
                strHSql = "update DiseaseDict t set t.Id.Symptom='" + EscapeHqlValue(clsDiseaseDict.strSymptom) + "'"+ " where t.Id.DeptCode='"+
                    EscapeHqlValue(clsDiseaseDict.strDeptCode) + "' and t.Id.Disease='" + EscapeHqlValue(clsDiseaseDict.strDisease)+ "' and t.Id.Symptom='"+EscapeHqlValue(strSymptom)+"'";
                // The HQL update changes a key column directly, and the DAO's count of affected
                // rows is returned.
                nRet = clsDAO.UpdateMedrecTemplet(strHSql);
            }
            catch (Exception ex)
            {
                //记录日志
                CIHDDBBase.AddLog(ex);
                //再向上抛异常
                throw new CIHDDBException(ex);
            }
            return nRet;
        }
        #endregion
    }
}
