/*
 * One method: takes a query string and a by-ref T, and returns an int.
 */
namespace DataDeal.IHDNurseTreat
{
    /// <summary>
    /// 病人饮食及卡片打印医嘱DAO接口
    /// </summary>
    public interface IIHDNurseMealListDAO<T>
    {
        int GetAllPatientMeal(string strHql, ref T clsListNurseMealList);
    }
}
