namespace EMRS.DataModel
{
    /// <summary>
    /// 在院病人医嘱查询条件
    /// </summary>
    public class IHDInHospitalOrderQry
    {
    }
}
