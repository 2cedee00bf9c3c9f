/*
 * Loads every patient-class dictionary record into a list the caller supplies. The validator must
 * be set through SetValidate first, because the null-list check runs through it before the try
 * block. The query selects whole entities with no ordering, and load failures are logged and
 * wrapped in CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    public class PatientClassDictRules : CIHDDBBase, IValidatenable<PatientClassDictValidate>
    {
        private PatientClassDictDAO classDictDAO;
        private PatientClassDictValidate classDictValidate;
        public PatientClassDictRules(PatientClassDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(PatientClassDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
       
        /// <summary>
        /// 获得病人类型字典表
        /// </summary>
        /// <param name="clsListPatClass">病人类型字典</param>
        /// <returns>操作成功或失败</returns>
        public int GetPatClassList(ref IHDPatClassList clsListPatClass)
        {
            int result = 0;

            if (!classDictValidate.NullValueOfValidate(clsListPatClass))
            {
                throw new CIHDDBInvalidParamExp("clsListPatClass");
            }

            // Whole PatientClassDict entities are selected with no filter and no order by clause,
            // so the row order depends on the database.
            string strHql = "from PatientClassDict table";
            try
            {
                result = classDictDAO.Load(strHql, ref clsListPatClass);
            }
            catch (Exception eOrig)
            {
                AddLog(eOrig);
                throw new CIHDDBException(eOrig);
            }


            return result;
        }
    }
}
