/*
 * Manages lab test template master rows through LabTestTemplateMasterDAO. It can fetch a new
 * template ID, insert a template under a caller-supplied ID, rename or delete a template by ID,
 * and find a template's ID from its department and name. InsertLabTestTemplateMaster rejects an
 * entity without an ID, and FetchNewLabTestTemplateID is the method here that obtains one from the
 * DAO. Each method logs any exception and rethrows it as CIHDDBException.
 */
using System;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDCheckDeal
{
    /// <summary>
    /// 检验模版主表 规则处理 
    /// </summary>
    public class LabTestTemplateMasterRules : CIHDDBBase, IValidatenable<LabTestTemplateMasterValidate>
    {
        LabTestTemplateMasterDAO classDictDAO;
        private LabTestTemplateMasterValidate classDictValidate;


        #region IValidatenable<LabTestTemplateMasterValidate> 成员
        /// <summary>
        /// 设置有效性检查
        /// </summary>
        public void SetValidate(LabTestTemplateMasterValidate validateClass)
        {
            classDictValidate = validateClass;
        }

        #endregion

        /// <summary>
        /// 构造函数传入DAO
        /// </summary>
        public LabTestTemplateMasterRules(LabTestTemplateMasterDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }


        #region ILabTestTemplateMasterRules 成员

        /// <summary>
        /// 删除模版
        /// </summary>
        public int DeleteLabTestTemplateMaster(long lLabTestTemplateID)
        {
            int nRtn = 0;


            try
            {

                // Delete and rename both load the template by ID first. When no template has that
                // ID, they return 0 without touching the database further.
                LabTestTemplateMaster labTestTemplateMaster = classDictDAO.Load(lLabTestTemplateID);

                if (labTestTemplateMaster != null)
                {
                    classDictDAO.Del(labTestTemplateMaster);

                    nRtn = 1;
                }
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
        }

        /// <summary>
        /// 获取新的模版ID
        /// </summary>
        public int FetchNewLabTestTemplateID(ref long lLabTestTemplateID)
        {
            // Starts at 1 and is never lowered. Success is signalled by returning normally, and
            // failure by the CIHDDBException thrown from the catch.
            int nRtn = 1;


            try
            {
                lLabTestTemplateID = classDictDAO.FetchNewLabTestTemplateID();
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
        }

        /// <summary>
        /// 保存模版
        /// </summary>
        public int InsertLabTestTemplateMaster(IHDLabTestTemplateMaster clsLabTestTemplateMaster)
        {
            int nRtn = 0;
            LabTestTemplateMaster labTestTemplateMaster = null;
            try
            {
                if (clsLabTestTemplateMaster == null) throw new CIHDDBInvalidParamExp("clsLabTestTemplateMaster");
                // Only the ID is required. The name, creation date, department and doctor are
                // copied as they are, nulls included.
                if (clsLabTestTemplateMaster.lLabTestTemplateID == null) throw new CIHDDBInvalidParamExp("clsLabTestTemplateMaster.lLabTestTemplateID");

                labTestTemplateMaster = new LabTestTemplateMaster();

                labTestTemplateMaster.LabTestTemplateId = clsLabTestTemplateMaster.lLabTestTemplateID.Value;
                labTestTemplateMaster.LabTestTemplateName = clsLabTestTemplateMaster.strLabTestTemplateName;
                labTestTemplateMaster.CreateDate = clsLabTestTemplateMaster.dtCreateDate;
                labTestTemplateMaster.CreateDept = clsLabTestTemplateMaster.strCreateDept;
                labTestTemplateMaster.CreateDoctor = clsLabTestTemplateMaster.strCreateDoctor;

                classDictDAO.Save(labTestTemplateMaster);
                nRtn = 1;

            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
        }

        /// <summary>
        /// 更新模版名称
        /// </summary>
        public int UpdateLabTestTemplateMasterName(long lLabTestTemplateID, string strLabTestTemplateName)
        {
            int nRtn = 0;

            try
            {
                LabTestTemplateMaster labTestTemplateMaster = classDictDAO.Load(lLabTestTemplateID);

                if (labTestTemplateMaster != null)
                {
                    // Any name, including null or empty, is written; only the template's existence
                    // is checked.
                    labTestTemplateMaster.LabTestTemplateName = strLabTestTemplateName;

                    classDictDAO.Update(labTestTemplateMaster);
                    nRtn = 1;
                }
            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
          
        }


        public int GetLabTestTemplateID(string strDeptCode, string strTemplateName, ref long lLabTestTemplateID)
        {
            // This initial 1 is overwritten by whatever the DAO returns for the lookup.
            int nRtn = 1;

            // Placeholders {0} to {3} receive the selected column, the entity with its alias, and
            // the two filter columns. {4} and {5} receive the department and name, which sit
            // inside quotes.
            string strSqlFormat = "select {0} from {1} where {2} = '{4}' and {3} = '{5}'";
            try
            {
                if (strDeptCode == null || strDeptCode == string.Empty) throw new CIHDDBInvalidParamExp("strDeptCode");
                if (strTemplateName == null || strTemplateName == string.Empty) throw new CIHDDBInvalidParamExp("strTemplateName");

                // Single quotes in the values are doubled so they stay inside their literals; a
                // name such as O'Neil is passed as O''Neil.
                strSqlFormat = IHDFormatSQL.FormatSQL(strSqlFormat, "t.LabTestTemplateId", "LabTestTemplateMaster t", "t.CreateDept", "t.LabTestTemplateName", strDeptCode.Replace("'", "''"), strTemplateName.Replace("'", "''"));

                // The finished query text goes to the DAO, which receives the ID variable by
                // reference and supplies the return code.
                nRtn = classDictDAO.GetLabTestTemplateID(strSqlFormat, ref lLabTestTemplateID);

            }
            catch (System.Exception e)
            {
                AddLog(e);
                throw new CIHDDBException(e);
            }

            return nRtn;
        }
    }
}
#endregion
