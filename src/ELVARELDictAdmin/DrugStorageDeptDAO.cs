using System.Collections;
using EMRS.DataModel;
using ModelMapping;
using NHibernate;

namespace DataDeal.ELVARELDictAdmin
{
    /// <summary>
    /// 药房药库字典数据访问类
    /// </summary>
    public class DrugStorageDeptDAO : BaseDAO, IDrugStorageDept<DrugStorageDept>
    {
        public DrugStorageDeptDAO(ISession session)
            : base(session)
        {
        }

        /// <summary>
        /// 取得一个药房的信息。The HQL must select whole DrugStorageDept entities; the caller's
        /// object is filled from the last row, and 0 comes back when nothing matched.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsDrugStorageDept">输出参数，药房信息。</param>
        /// <returns>找到返回1，没有返回0。</returns>
        public int Load(string strHql, ref IHDDrugStorage clsDrugStorageDept)
        {
            // Stays 0 unless at least one row is read.
            int nResult = 0;
            IList list = session.CreateQuery(strHql).List();
            // Nothing is cleared: with no match, the caller's fields keep their old values.
            if (list == null)
                return nResult;
            // Each row overwrites the same three fields; with three matches only the third row's
            // values remain.
            foreach (DrugStorageDept dept in list)
            {
                clsDrugStorageDept.strStorageCode = DataTransactionMethod.GetStrValue(dept.StorageCode);//药房代码
                clsDrugStorageDept.strStorageName = DataTransactionMethod.GetStrValue(dept.StorageName);//药房名称
                clsDrugStorageDept.strStorageType = DataTransactionMethod.GetStrValue(dept.StorageType);//药房类别
                nResult = 1;
            }
            return nResult;
        }

        /// <summary>
        /// 取得药房列表。The HQL must select whole DrugStorageDept entities.
        /// </summary>
        /// <param name="strHql">hql。</param>
        /// <param name="clsListDrugStorageDept">输出参数，药房列表。</param>
        /// <returns>影响的行数。</returns>
        public int Load(string strHql, ref IHDDrugStorageDeptList clsListDrugStorageDept)
        {
            int nResult = 0;
            // The query runs before Clear, so a failed query leaves the caller's list as it was.
            IList list = session.CreateQuery(strHql).List();
            clsListDrugStorageDept.Clear();
            if (list == null)
                return nResult;
            foreach (DrugStorageDept dept in list)
            {
                // A new object per row, so the list's entries never share fields.
                IHDDrugStorage clsDrugStorage = new IHDDrugStorage();
                clsDrugStorage.strStorageCode = DataTransactionMethod.GetStrValue(dept.StorageCode);//药房代码
                clsDrugStorage.strStorageName = DataTransactionMethod.GetStrValue(dept.StorageName);//药房名称
                clsDrugStorage.strStorageType = DataTransactionMethod.GetStrValue(dept.StorageType);//药房类别
                clsListDrugStorageDept.Add(clsDrugStorage);
            }
            nResult = clsListDrugStorageDept.Count;
            return nResult;
        }
    }
}
