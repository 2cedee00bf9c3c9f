/*
 * Lists, inserts and deletes nurse record templates and issues new serial numbers for them,
 * translating between the NurseRecordTemplate entity and the IHDNurseRecordTemplate model. The DAO
 * arrives through the constructor, while the validator is set separately by SetValidate.
 * SetValidate must be called before GetNurseRecordTemplateList or InsertNurseRecordTemplate,
 * because both use the validator. FetchNurseRecordTemplateSerialNo supplies a value for lSeiralNo,
 * which the insert requires. Each public method logs any exception through AddLog and rethrows it
 * wrapped in CIHDDBException.
 */
using System;
using System.Collections.Generic;
using ModelMapping;
using EMRS.DataModel;
namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 护理记录单与数据库交互业务逻辑类
    /// </summary>
    public class NurseRecordTemplateRules : CIHDDBBase, IValidatenable<NurseRecordTemplateValidate>
    {
        private NurseRecordTemplateDAO clsDAO; 
        /// <summary>
        /// Stays null until SetValidate runs. Methods that use it before then fail with a
        /// NullReferenceException, which their catch blocks wrap like any other error.
        /// </summary>
        private NurseRecordTemplateValidate clsValidate;

        public NurseRecordTemplateRules(NurseRecordTemplateDAO classDA0)
        {
            clsDAO = classDA0;
        }
        /// <summary>
        /// 设置校验器
        /// </summary>
        /// <param name="validateClass">接口实现类</param>
        public void SetValidate(NurseRecordTemplateValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// Copies each column through the DataTransactionMethod converters. SerialNo lands in
        /// lSeiralNo and ShareLevel in nShareLever, the names the model uses.
        /// </summary>
        private IHDNurseRecordTemplate ConverEntityToIHD(NurseRecordTemplate entity)
        {
            return new IHDNurseRecordTemplate
            {
                dtCreateTime =DataTransactionMethod.GetDateTimeValue(entity.CreateTime),
                dtModifyTime =DataTransactionMethod.GetDateTimeValue(entity.ModifyTime),
                lSeiralNo = DataTransactionMethod.GetLongValue(entity.SerialNo),
                nShareLever = DataTransactionMethod.GetIntValue(entity.ShareLevel),
                strCreateDept = DataTransactionMethod.GetStrValue(entity.CreateDept),
                strCreateUser = DataTransactionMethod.GetStrValue(entity.CreateUser),
                strModifyUser = DataTransactionMethod.GetStrValue(entity.ModifyUser),
                strTemplateName = DataTransactionMethod.GetStrValue(entity.TemplateName),
                strTemplateValue = DataTransactionMethod.GetStrValue(entity.TemplateValue)
            };                                  
        }  
        
        /// <summary>
        /// 查询护理记录单列表
        /// </summary>
        /// <param name="strDeptCode">科室编码</param>
        /// <param name="nShareLevel">共享级别</param>
        /// <param name="clsListNurseRecordTemplate">护理记录单列表</param>
        /// <returns>整型结果(查询成功：1)</returns>
        public int GetNurseRecordTemplateList(string strDeptCode,int nShareLevel,ref IHDNurseRecordTemplateList clsListNurseRecordTemplate)
        {
            int result = 0;
            try
            {
                // These checks throw CIHDDBInvalidParamExp naming the bad argument, but inside the
                // try it is caught below and reaches the caller wrapped in CIHDDBException.
                if (clsValidate.NullValueOfValidate(strDeptCode))
                {
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                }
                if (clsValidate.NullValueOfValidate(clsListNurseRecordTemplate))
                {
                    throw new CIHDDBInvalidParamExp("clsListNurseRecordTemplate");
                }
                // Single quotes in the department code are doubled so the value stays inside the
                // HQL literal; for example, A'B becomes 'A''B'. The share level is an int and is
                // appended as a number.
                string strSql = "from {0} where {1}='" + strDeptCode.Replace("'", "''") + "' and {2}=" + nShareLevel;
                strSql = IHDFormatSQL.FormatSQL(strSql, new string[] { "NurseRecordTemplate T1", "T1.CreateDept", "T1.ShareLevel" });
                // The list is cleared before loading, so afterwards it holds only this query's
                // templates.
                clsListNurseRecordTemplate .Clear ();
                IList<NurseRecordTemplate> ltNurseRecordTemplate = clsDAO.Load<NurseRecordTemplate>(strSql);
                if (!clsValidate.NullValueOfValidate(ltNurseRecordTemplate))
                {
                    foreach (NurseRecordTemplate item in ltNurseRecordTemplate)
                    {
                        IHDNurseRecordTemplate clsNurseRecordTemplate = ConverEntityToIHD(item);
                        clsListNurseRecordTemplate.Add(clsNurseRecordTemplate);
                    }
                }
                // The result is the count of templates in the list; for example, 4 matches give 4,
                // and no matches give 0.
                result = clsListNurseRecordTemplate.Count;
               
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }

        /// <summary>
        /// 往护理记录单模板表里插入一条记录
        /// </summary>
        /// <param name="clsNurseRecordTemplate">护理记录单模板</param>
        /// <returns>整型结果(插入操作成功：1)</returns>
        public int InsertNurseRecordTemplate(IHDNurseRecordTemplate clsNurseRecordTemplate)
        {
            int result = 0;
            try
            {
                if (clsValidate.NullValueOfValidate(clsNurseRecordTemplate))
                {
                    throw new CIHDDBInvalidParamExp("clsNurseRecordTemplate");
                }
                // The serial number is checked before mapping, because it is turned into the
                // decimal SerialNo with an explicit cast.
                if (clsValidate.NullValueOfValidate(clsNurseRecordTemplate.lSeiralNo))
                {
                    throw new CIHDDBInvalidParamExp("clsNurseRecordTemplate.lSeiralNo");
                }  
               
                NurseRecordTemplate  clsNurseRecordTemplateEntity=new NurseRecordTemplate();
                clsNurseRecordTemplateEntity.CreateTime = clsNurseRecordTemplate.dtCreateTime;
                clsNurseRecordTemplateEntity.ModifyTime = clsNurseRecordTemplate.dtModifyTime;
                clsNurseRecordTemplateEntity.SerialNo = (decimal)clsNurseRecordTemplate.lSeiralNo;
                clsNurseRecordTemplateEntity.ShareLevel = clsNurseRecordTemplate.nShareLever;
                clsNurseRecordTemplateEntity.CreateDept = clsNurseRecordTemplate.strCreateDept;
                clsNurseRecordTemplateEntity.CreateUser = clsNurseRecordTemplate.strCreateUser;
                clsNurseRecordTemplateEntity.ModifyUser =clsNurseRecordTemplate.strModifyUser;
                clsNurseRecordTemplateEntity.TemplateName = clsNurseRecordTemplate.strTemplateName;
                clsNurseRecordTemplateEntity.TemplateValue = clsNurseRecordTemplate.strTemplateValue;
                // Persistence goes through clsDAO.Merge, and result becomes 1 only if that call
                // returns without throwing.
                clsDAO.Merge(clsNurseRecordTemplateEntity);
                result = 1;//成功

            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return result;
        }

        /// <summary>
        /// 删除护理记录单
        /// </summary>
        /// <param name="lSerialNo">序列号</param>
        /// <returns>删除的记录数</returns>
        public int DeleteNurseRecordTemplate(long lSerialNo)
        {
            int result = 0;
            try
            {
                // The long serial number is appended as a numeric literal, so the HQL selects rows
                // by exact SerialNo. The result is the deleted count from clsDAO.Delete.
                string strSql = "from NurseRecordTemplate T1 where T1.SerialNo =" + lSerialNo;
                result = clsDAO.Delete(strSql);              
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }

        /// <summary>
        ///  取序列号(先取值，再自动增加)
        /// </summary>
        /// <param name="lSerialNo">序列号</param>
        /// <returns></returns>
        public int FetchNurseRecordTemplateSerialNo(ref long lSerialNo)
        {
            int result = 0;
            try
            {
                // Each call advances the sequence through NEXTVAL from dual, so a value fetched
                // but never inserted is skipped for good. The scalar is converted with
                // Convert.ToInt64.
                lSerialNo =System.Convert .ToInt64 ( clsDAO.UniqueData("select MEDNA.NURSE_RECORD_TEMPLATE_SEQ.NEXTVAL from dual"));
                result = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return result;
        }
    }
}
