/*
 * Loads every DeliverRankDict row into the caller's list, ordered by Priority, through the DAO
 * given to the constructor. SetValidate must be called first, because GetDeliverRankList asks the
 * validator to check its list argument.
 */
using System;
using System.Linq;
using EMRS.DataModel;

namespace DataDeal.ELVARELDictAdmin
{
    public class DeliverRankDictRules : CIHDDBBase, IValidatenable<DeliverRankDictValidate>
    {
        #region FieldMemeber

        private DeliverRankDictDAO classDictDAO;
        private DeliverRankDictValidate classDictValidate;

        #endregion

        #region  构造方法

        public DeliverRankDictRules(DeliverRankDictDAO classDictDAO)
        {

            this.classDictDAO = classDictDAO;

        }

        #endregion

        public void SetValidate(DeliverRankDictValidate validateClass)
        {
            this.classDictValidate = validateClass;
        }

        public int GetDeliverRankList(ref IHDDeliverRankInfoList clsListDeliverRankInfo)
        {
            int iCount = 0;

            // A null list throws CIHDDBInvalidParamExp here, outside the try, so it reaches the
            // caller without being logged or wrapped.
            if (!classDictValidate.NullValueOfValidate(clsListDeliverRankInfo))
            {
                throw new CIHDDBInvalidParamExp("clsListDeliverRankInfo");
            }



            string strHql = "from DeliverRankDict table order by table.Priority";
       

            try
            {
                iCount=classDictDAO.Load(strHql, ref clsListDeliverRankInfo);
            }
            catch (Exception ex)
            {
                // Any failure of the load is logged and rethrown wrapped in CIHDDBException.
                CIHDDBBase.AddLog(ex);
                throw new CIHDDBException(ex);
            }

            return iCount;

        }
    }
}
