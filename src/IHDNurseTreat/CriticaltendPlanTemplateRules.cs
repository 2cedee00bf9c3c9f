/*
 * Manages routine treatment plan templates in criticaltend_plan_template through the injected DAO.
 * It hands out serial numbers from an Oracle sequence, writes a template mapped from the
 * data-model object, and deletes templates by serial number with HQL. The serial number is
 * required for insert and is the delete key, and a new template can take its number from
 * FetchCriticalTendPlanTemplateID. SetValidate must be called before inserting. Every error inside
 * the try blocks is logged and rethrown wrapped in CIHDDBException.
 */
using System;
using ModelMapping;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 常规治疗措施表管理-数据操作类
    /// </summary>
    public class CriticaltendPlanTemplateRules : CIHDDBBase, IValidatenable<CriticaltendPlanTemplateValidate>
    {
        private CriticaltendPlanTemplateDAO clsDAO;
        private CriticaltendPlanTemplateValidate clsValidate;
        public CriticaltendPlanTemplateRules(CriticaltendPlanTemplateDAO classDA0)
        {
            this.clsDAO = classDA0;
        }
        #region IValidatenable 成员

        public void SetValidate(CriticaltendPlanTemplateValidate validateClass)
        {
            this.clsValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 取常规治疗措施ID
        /// </summary>
        /// <param name="nSerialNo">常规治疗措施ID</param>
        /// <returns>成功 or 失败</returns>
        public int FetchCriticalTendPlanTemplateID(ref int nSerialNo)
        {
            int nResult = 0;
            //取post sequence 的SQL
            try
            {
                // The sequence value is converted with Convert.ToInt32, which throws
                // OverflowException beyond Int32 range; that error is wrapped like any other. Each
                // call consumes one sequence value.
                nSerialNo = Convert.ToInt32(this.clsDAO.UniqueData("select criticaltend_plan_t_serial_seq.NEXTVAL from dual"));
                nResult = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }


        /// <summary>
        /// 增加常规治疗措施到数据库表criticaltend_plan_template
        /// </summary>
        /// <param name="clsCriticalTendPlanTemplate">常规治疗措施</param>
        /// <returns>成功 or 失败</returns>
        public int InsertCriticalTendPlanTemplate(EMRS.DataModel.IHDCriticalTendPlanTemplate clsCriticalTendPlanTemplate)
        {
            int nResult = 0;
            try
            {
                //验证值是否有效
                if (clsValidate.NullValueOfValidate(clsCriticalTendPlanTemplate))
                {
                    throw new CIHDDBInvalidParamExp("clsCriticalTendPlanTemplate");
                }
                //验证
                if (clsValidate.NullValueOfValidate(clsCriticalTendPlanTemplate.nSerialNo))
                {
                    // Only the object and its serial number are required, and nSerialNo.Value
                    // below depends on this check.
                    throw new CIHDDBInvalidParamExp("clsCriticalTendPlanTemplate.nSerialNo");
                }

                ModelMapping.CriticaltendPlanTemplate entCriticalTendPlanTemplate = new ModelMapping.CriticaltendPlanTemplate();
                entCriticalTendPlanTemplate.CreateTime = clsCriticalTendPlanTemplate.dtCreateTime;
                entCriticalTendPlanTemplate.CreatorName = clsCriticalTendPlanTemplate.strCreatorName;
                entCriticalTendPlanTemplate.ModifyTime = clsCriticalTendPlanTemplate.dtModifyTime;
                entCriticalTendPlanTemplate.SectionName = clsCriticalTendPlanTemplate.strSectionName;
                entCriticalTendPlanTemplate.SerialNo = clsCriticalTendPlanTemplate.nSerialNo.Value;//这个不能为空
                entCriticalTendPlanTemplate.ShareLevel = DataTransactionMethod.GetStrValue((char?)clsCriticalTendPlanTemplate.eShareLevel);
                entCriticalTendPlanTemplate.TemplateName = clsCriticalTendPlanTemplate.strTemplateName;
                entCriticalTendPlanTemplate.TemplateText = clsCriticalTendPlanTemplate.strTemplateText;
                entCriticalTendPlanTemplate.WardCode = clsCriticalTendPlanTemplate.strWardCode;

                // The entity goes to the DAO's Merge rather than a Save call.
                clsDAO.Merge(entCriticalTendPlanTemplate);
                nResult = 1;
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nResult;
        }

        /// <summary>
        /// 根据SerialNo删除常规治疗措施
        /// </summary>
        /// <param name="nSerialNo">流水号</param>
        /// <returns>成功 or 失败</returns>
        public int DeleteCriticalTendPlanTemplate(int nSerialNo)
        {
            int nResult = 0;

            try
            {
                //delete语句
                string strHQL = "from CriticaltendPlanTemplate T1 where T1.SerialNo =" + nSerialNo;
                // nSerialNo is an int, so it is appended as plain digits; the DAO's return value
                // is passed back as the result.
                nResult = clsDAO.Delete(strHQL);
            }
            catch (Exception ex)
            {
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return nResult;
        }

    }
}
