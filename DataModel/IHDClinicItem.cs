/*
 * One clinic item, given by class enum, standard indicator enum, code, name and input code. It
 * also has fields naming a patient order: patient ID, visit number, and order and sub-order
 * numbers.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 临床项目.
    /// </summary>
    public class IHDClinicItem
    {
        public IHDEnumClinicItemClass? eClinicItemClass { get; set; }

        public IHDEnumStdIndicator? eStdIndicator { get; set; }

        public string strItemCode { get; set; }

        public string strItemName { get; set; }

        public string strInputCode { get; set; }

        public string strPatientID { get; set; }

        public int? nVisitID { get; set; }

        public int? nOrderNo { get; set; }

        public int? nOrderSubNo { get; set; }
    }
}
