namespace DataDeal.IHDPatInfo
{
    /// <summary>
    /// 获取医保账号
    /// </summary>
    public interface IInsuranceAccounts<T>
    {
        /// <summary>
        /// 取医保账号
        /// </summary>
        /// <param name="strHql"></param>
        /// <param name="strInsuranceNo"></param>
        /// <returns></returns>
        int GetInsuranceNo(string strHql, ref string strInsuranceNo);

       /// <summary>
        /// 获取医保账户信息
       /// </summary>
       /// <param name="strHql"></param>
       /// <param name="clsListInsuranceAccount"></param>
       /// <returns></returns>
        int GetInsuranceAccount(string strHql, ref EMRS.DataModel.InsuranceAccountList clsListInsuranceAccount);

    }
}
