/*
 * Loads critical-care nursing plan templates for one share level and maps each returned row into a
 * template object added to the caller's list. The DAO comes in through the constructor and the
 * validator through SetValidate, which must be called before GetCriticalTendPlanTemplate because
 * every argument check goes through it. The query joins the department dictionary on ward code to
 * get a ward name, then adds filters chosen by the requested share level. Any failure, including a
 * rejected argument, is logged and rethrown wrapped in CIHDDBException.
 */
using ModelMapping;
using System;
using System.Collections;
using System.Collections.Generic;

using EMRS.DataModel;

namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 危重病人护理计划单模板表（IHD_CriticalTendPlanTemplate）获得数据的逻辑类
    /// </summary>
    public class IHDCriticalTendPlanTemplateListRules : CIHDDBBase, IValidatenable<IHDCriticalTendPlanTemplateListValidate>
    {
        /// <summary>
        /// 定义一个操作类
        /// </summary>
        IHDCriticalTendPlanTemplateListDAO clsDAO;

        /// <summary>
        /// 定义一个校验类
        /// </summary>
        IHDCriticalTendPlanTemplateListValidate clsValidate;

        /// <summary>
        /// 通过逻辑类创建一个操作类
        /// </summary>
        /// <param name="classDA0"></param>
        public IHDCriticalTendPlanTemplateListRules(IHDCriticalTendPlanTemplateListDAO classDA0)
        {
            clsDAO = classDA0;
        }

        public void SetValidate(IHDCriticalTendPlanTemplateListValidate validateClass)
        {
            clsValidate = validateClass;
        }

        /// <summary>
        /// 获得危重病人护理计划单模板数据 （键：CREATOR_NAME+SHARE_LEVEL+SERIAL_NO）
        /// </summary>
        /// <param name="clsCTPTQry">用于查找相应模板检索条件(CREATOR_NAME、SHARE_LEVEL、SECTION_NAME(记录安全性)、WARD_CODE(记录安全性))</param>
        /// <param name="clsListCTPT">输出参数：返回危重病人护理计划单模板集合</param>
        /// <returns>非0为查询到的记录数</returns>
        public int GetCriticalTendPlanTemplate(IHDCriticalTendPlanTemplateQry clsCTPTQry,
            ref IHDCriticalTendPlanTemplateList clsListCTPT)
        {
            
        int nRet=0;
            try
            {
                // These argument exceptions are thrown inside the try, so callers receive them
                // wrapped in CIHDDBException, not as CIHDDBInvalidParamExp.
                if (clsValidate.NullValueOfValidate(clsCTPTQry)) throw new CIHDDBInvalidParamExp("clsCTPTQry");

                if (clsValidate.NullValueOfValidate(clsCTPTQry.eShareLevel)) throw new CIHDDBInvalidParamExp("clsCTPTQry.eShareLevel");

                if (clsValidate.NullValueOfValidate(clsCTPTQry.strSectionName)) throw new CIHDDBInvalidParamExp("clsCTPTQry.strSectionName");

                if (clsValidate.NullValueOfValidate(clsListCTPT)) throw new CIHDDBInvalidParamExp("clsListCTPT");

                // The (+) on the right side is Oracle outer-join syntax: templates with no
                // matching DEPT_CODE are still returned, with a null DEPT_NAME. Placeholders 0 to
                // 9 fix the column order that the row mapping below reads by index.
                string strSQL = "select {0},{1},{2},{3},{4},{5},{6},{7},{8},{9} from {10},{11} where {12}={13}(+)";

                //***CREATE_TIME,CREATOR_NAME,MODIFY_TIME,SECTION_NAME,SERIAL_NO,SHARE_LEVEL,TEMPLATE_NAME,TEMPLATE_TEXT,WARD_CODE
                strSQL = IHDFormatSQL.FormatSQL(strSQL,"T1.CREATE_TIME","T1.CREATOR_NAME","T1.MODIFY_TIME","T1.SECTION_NAME",
                    "T1.SERIAL_NO","T1.SHARE_LEVEL","T1.TEMPLATE_NAME","T1.TEMPLATE_TEXT","T1.WARD_CODE","T2.DEPT_NAME","CRITICALTEND_PLAN_TEMPLATE T1","DEPT_DICT T2",
                    "T1.WARD_CODE","T2.DEPT_CODE");

                // The personal level filters by creator and section, the ward level by ward and
                // section, and the department level by section only. A creator name or ward code
                // is required only for its own level. A share level that matches none of the three
                // adds no filter, so every template row is returned.
                if (clsCTPTQry.eShareLevel == IHDEnumShareLevel.个人)
                {
                    if (clsValidate.NullValueOfValidate(clsCTPTQry.strCreatorName)) throw new CIHDDBInvalidParamExp("clsCTPTQry.strCreatorName");

                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.CREATOR_NAME", clsCTPTQry.strCreatorName);
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.SECTION_NAME", clsCTPTQry.strSectionName);
                    // The share level is stored as a single character, so the enum value is
                    // converted to a char and written as a quoted literal rather than passed as a
                    // value.
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}='" + (char?)clsCTPTQry.eShareLevel + "'", "T1.SHARE_LEVEL");
                }
                else if (clsCTPTQry.eShareLevel == IHDEnumShareLevel.病区)
                {

                    if (clsValidate.NullValueOfValidate(clsCTPTQry.strWardCode)) throw new CIHDDBInvalidParamExp("clsCTPTQry.strWardCode");

                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.WARD_CODE", clsCTPTQry.strWardCode);
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.SECTION_NAME", clsCTPTQry.strSectionName);
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}='" + (char?)clsCTPTQry.eShareLevel + "'", "T1.SHARE_LEVEL");
                }
                else if (clsCTPTQry.eShareLevel == IHDEnumShareLevel.科室)
                {
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}={1}", "T1.SECTION_NAME", clsCTPTQry.strSectionName);
                    strSQL = strSQL + IHDFormatSQL.FormatSQL(" and {0}='" + (char?)clsCTPTQry.eShareLevel + "'", "T1.SHARE_LEVEL");                    
                }

                // The output list is emptied first, so on return it holds only this query's rows
                // and nRet equals the number of rows loaded; 0 means none matched.
                clsListCTPT.Clear();
                IList lst = clsDAO.Load(strSQL);                

                if (!clsValidate.NullValueOfValidate(lst))
                {
                    foreach (IList lstRec in lst)
                    {
                        IHDCriticalTendPlanTemplate clsCTPT = new IHDCriticalTendPlanTemplate();

                        // Indices follow the select order, not the property order: 0 create time,
                        // 1 creator, 2 modify time, 3 section, 4 serial no, 5 share level, 6 name,
                        // 7 text, 8 ward code, 9 department name from the join, which becomes
                        // strWardName.
                        clsCTPT.dtCreateTime = DataTransactionMethod.GetDateTimeValue(lstRec[0]);                        

                        clsCTPT.dtModifyTime = DataTransactionMethod.GetDateTimeValue(lstRec[2]);

                        // The stored character is read first and then mapped back to the
                        // share-level enum.
                        clsCTPT.eShareLevel = DataTransactionMethod.GetEnumValue<IHDEnumShareLevel>(DataTransactionMethod.GetCharValue(lstRec[5]));

                        clsCTPT.nSerialNo = DataTransactionMethod.GetIntValue(lstRec[4]);

                        clsCTPT.strCreatorName = DataTransactionMethod.GetStrValue(lstRec[1]);

                        clsCTPT.strSectionName = DataTransactionMethod.GetStrValue(lstRec[3]);

                        clsCTPT.strTemplateName = DataTransactionMethod.GetStrValue(lstRec[6]);

                        clsCTPT.strTemplateText = DataTransactionMethod.GetStrValue(lstRec[7]);

                        clsCTPT.strWardCode = DataTransactionMethod.GetStrValue(lstRec[8]);

                        clsCTPT.strWardName = DataTransactionMethod.GetStrValue(lstRec[9]);

                        clsListCTPT.Add(clsCTPT);

                    }
                }
                nRet = clsListCTPT.Count;
            }
            catch (Exception ex)
            {
                AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nRet;
        }
    }
}
