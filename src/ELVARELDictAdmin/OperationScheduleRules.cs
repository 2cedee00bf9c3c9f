/*
 * Collects the distinct operation notes recorded on operation schedules. GetNoteonOperation needs
 * a validator set through SetValidate and checks the ref string list with it. It then asks the DAO
 * to fill that list from an HQL that selects NotesOnOperation, skips nulls and groups by the same
 * column, so each note text appears once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 说明：手术计划业务规则。
    /// </summary>
    public class OperationScheduleRules:CIHDDBBase,IValidatenable<OperationScheduleValidate>
    {
        private OperationScheduleDAO classDictDAO;//手术台次信息的数据感知类
        /// <summary>
        /// Null until SetValidate; GetNoteonOperation dereferences it first.
        /// </summary>
        private OperationScheduleValidate classDictValidate=null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="classDictDAO"></param>
        public OperationScheduleRules(OperationScheduleDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region IValidatenable 成员
        /// <summary>
        /// 设置业务规则类验证规则
        /// </summary>
        /// <param name="validateClass"></param>
        public void SetValidate(OperationScheduleValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        /// <summary>
        /// 选择医师手术台次信息类
        /// </summary>
        /// <param name="strListNote">输出参数，手术安排备忘录。</param>
        /// <returns>操作是否成功</returns>
        public int GetNoteonOperation(ref List<String> strListNote)
        {
            //返回值
            int nErrCode = 0;
            ////验证输入的参数对象是否为空
            if (this.classDictValidate.NullValueOfValidate(strListNote) == false)
            {
                throw new CIHDDBInvalidParamExp("strListNote");
            }
            //拼HQL
            string strHQL = string.Format("select {0} from {1} where {2} is not null group by {3}", "table.NotesOnOperation", "OperationSchedule table",
                "table.NotesOnOperation", "table.NotesOnOperation");
            //调用DAO查询信息，并给输出的参数对象赋值
            try
            {
                // Grouping by the selected column collapses duplicates: three schedules noting X
                // and one noting Y give two rows, X and Y.
                nErrCode = this.classDictDAO.Load(strHQL, ref strListNote);
            }
            catch (Exception ex)
            {
                // Query errors are logged, then rethrown wrapped in CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }
            return nErrCode;
        }
        #endregion
    }
}
