/*
 * Supplies the rule for listing other exam class entries: it checks the caller's list with the
 * validator set through SetValidate, which must be called first, builds a fixed HQL projection and
 * lets OtherExamClassDictDAO fill the list. DAO failures are logged and rethrown as
 * CIHDDBException.
 */
using System;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class OtherExamClassDictRules : CIHDDBBase, IValidatenable<OtherExamClassDictValidate>
    {
        OtherExamClassDictDAO classDictDAO;
        OtherExamClassDictValidate classDictValidate;

        public OtherExamClassDictRules(OtherExamClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }

        #region 实现接口IValidatenable的方法
        public void SetValidate(OtherExamClassDictValidate validateClass)
        {
            classDictValidate = validateClass;
        }
        #endregion

        /// <summary>
        /// 取得全部非检查非检验辅助检查
        /// </summary>
        /// <param name="clsListOtherExamClass"></param>
        /// <returns></returns>
        public int GetOtherExamClassList(ref IHDOtherExamClassDictList clsListOtherExamClass)
        {
            int nRetVal = 0;
            // Throws when the validator's null check returns false for the list.
            if (!classDictValidate.NullValueOfValidate(clsListOtherExamClass))
            {
                throw new CIHDDBInvalidParamExp("clsListOtherExamClass");
            }

            //格式化SQL
            string strSql=string.Format("select {0},{1},{2},{3} from OtherExamClassDict table", "table.OtherClassCode", "table.SerialNo", "table.OtherClassName", "table.InputCode");

            // The query reads every row as four columns in the order class code, serial number,
            // class name, input code, with no filter or sort.
            try
            {
                nRetVal = classDictDAO.Load(strSql, ref clsListOtherExamClass);
            }
            catch (Exception e)
            {
                CIHDDBBase.AddLog(e);
                throw new CIHDDBException(e);
            }
            return nRetVal;
        }
    }
}
