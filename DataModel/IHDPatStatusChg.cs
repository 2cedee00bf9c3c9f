/*
 * A status-change entry: a nullable enum code, a serial number, a name and an input code.
 */
namespace EMRS.DataModel
{
    public class IHDPatStatusChg
    {
        public IHDEnumPatStatusChg? ePatStatusChgCode { get; set; }

        public int? nSerialNo { get; set; }

        public string strPatStatusChgName { get; set; }

        public string strInputCode { get; set; }
    }
}
