/*
 * Plain holder of six string properties that link an employee number to a group code and name, a
 * group director and a department code; each starts null.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 工号所在的医疗组 (RECKONING_GROUP_DICT).
    /// </summary>
    public class IHDRecockoningUser
    {
        public string strInputCode { get; set; }

        public string strGroupCode { get; set; }

        public string strGroupName { get; set; }

        public string strEmpNo { get; set; }

        public string strGroupDirector { get; set; }

        public string strDeptCode { get; set; }
    }
}
