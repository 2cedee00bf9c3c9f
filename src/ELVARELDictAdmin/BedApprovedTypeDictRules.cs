/*
 * Loads the bed approved-type dictionary into a list the caller supplies, ordered by serial
 * number. The DAO is passed to the constructor and the validator is set through SetValidate.
 * SetValidate has to be called before GetBedApprovedTypeList, because the argument check runs
 * through classDictValidate, and a null field there throws NullReferenceException before the try
 * block. Any failure inside the DAO call is logged with AddLog and rethrown wrapped in
 * CIHDDBException.
 */
using ModelMapping;
using EMRS.DataModel;
using System;
namespace DataDeal.ELVARELDictAdmin
{
    public class BedApprovedTypeDictRules : CIHDDBBase, IValidatenable<BedApprovedTypeDictValidate>
    {
        private BedApprovedTypeDictDAO classDictDAO;
        private BedApprovedTypeDictValidate classDictValidate;
        public BedApprovedTypeDictRules(BedApprovedTypeDictDAO classDictDAO)
        {
            this.classDictDAO = classDictDAO;
        }
        public void SetValidate(BedApprovedTypeDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }
        /// <summary>
        /// 获得床位类型信息列表
        /// </summary>
        /// <param name="clsListBedApproveType">床位类型信息列表</param>
        /// <returns>操作成功或失败</returns>
        public int GetBedApprovedTypeList(ref IHDBedApprovedTypeList clsListBedApproveType)
        {
            int result = 0;

            // If the validator rejects the list, CIHDDBInvalidParamExp is thrown before any query
            // runs, so the caller sees it unwrapped.
            if (!classDictValidate.NullValueOfValidate(clsListBedApproveType))
            {
                throw new CIHDDBInvalidParamExp("clsListBedApproveType");
            }

            string strHql = "from BedApprovedTypeDict table order by table.SerialNo";
            try
            {
                // The return value is whatever the DAO's Load reports for this query.
                result = classDictDAO.Load(strHql, ref clsListBedApproveType);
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
