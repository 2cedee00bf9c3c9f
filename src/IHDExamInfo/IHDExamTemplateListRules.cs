/*
 * Returns the exam templates created by one department. GetExamTemplateList joins
 * ExamTemplateMaster with DeptDict on the creating department, filters on the given code and
 * orders by template id. The DAO then fills the caller's list, which is created if the caller
 * passed null. SetValidate must run first, and all failures are logged and wrapped in
 * CIHDDBException.
 */
using System;
using System.Linq;
using EMRS.DataModel;
using System.Diagnostics.Contracts;
using ModelMapping;

namespace DataDeal.IHDExamInfo
{
    /// <summary>    
    /// 检查模板类   
    /// 功能描述:负责检查模板的数据业务实现，不允许绕开两个层面调用数据访问层    
    /// </summary>    
    public class IHDExamTemplateListRules : CIHDDBBase, IValidatenable<IHDExamTemplateListValidate>
    {
        private IHDExamTemplateListDAO examTemplateListDAO;//检查模板数据访问层

        private IHDExamTemplateListValidate examTemplateListValidate;

        /// <summary>        
        /// 类构造函数        
        /// 方法描述:利用数据访问层的程序集来构造检查模板实现类        
        /// </summary>        
        /// <param name="_patExamDAO">检查模板数据访问层</param>
        public IHDExamTemplateListRules(IHDExamTemplateListDAO _patExamDAO)
        {
            examTemplateListDAO = _patExamDAO;
        }

        /// <summary>        
        /// 初始化接口函数        
        /// 方法描述:初始化校验类        
        /// </summary>        
        /// <param name="validateClass">校验类</param>
        /// <returns>没有返回值</returns>
        public void SetValidate(IHDExamTemplateListValidate validateClass)
        {
            examTemplateListValidate = validateClass;
        }

        /// <summary>        
        /// 查询检查模板接口函数        
        /// 方法描述:根据科室代码获取检查模板信息        
        /// </summary>        
        /// <returns>返回查询到检查模板的数量</returns>
        public int GetExamTemplateList(string strDeptCode, ref IHDExamTemplateList clsListExamTemplate)
        {
            int nReturn = 0;

            // Each row pairs a template with its department record. The string is built before
            // validation; the null-guarded Replace keeps this line itself from throwing on a null
            // code.
            string hql = "select a,b from ExamTemplateMaster a,DeptDict b where a.CreateDept = b.DeptCode and a.CreateDept='" + (strDeptCode == null ? null : strDeptCode.Replace("'", "''")) + "' order by a.ExamTemplateId";


            try
            {
                if (examTemplateListValidate.NullValueOfValidate(strDeptCode))
                {
                    throw new CIHDDBInvalidParamExp("strDeptCode");
                }

                // A null list is replaced by a new one, which the caller receives through the ref.
                if (clsListExamTemplate == null)
                {
                    clsListExamTemplate = new IHDExamTemplateList();
                }

                // Results come back in ascending ExamTemplateId order.
                nReturn = examTemplateListDAO.GetExamTemplateList(hql, ref clsListExamTemplate);
            }
            catch (Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nReturn;
        }

    }
}
