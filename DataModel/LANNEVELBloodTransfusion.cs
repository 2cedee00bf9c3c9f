/*
 * Holds one patient visit's transfusion record as plain nullable properties, tied to a visit by
 * strPatientId and nVisitId, with no logic of its own.
 */
namespace EMRS.DataModel
{
    /// <summary>
    /// 输血记录
    /// </summary>
    public class LANNEVELBloodTransfusion
    {
        /// <summary>
        /// The 2-suffixed amounts are double? and can carry fractions, while their unsuffixed
        /// counterparts such as nAutoTransfusion are int?; nPlatelet is the only int? with two
        /// double partners, dPlatelet21 and dPlatelet22.
        /// </summary>
        public double? dAutoTransfusion2 { get; set; }

        public double? dOthers { get; set; }

        public double? dPlasma2 { get; set; }

        public double? dPlatelet21 { get; set; }

        public double? dPlatelet22 { get; set; }

        public double? dPureRedCell2 { get; set; }

        public double? dRedCell2 { get; set; }

        public double? dWholeBlood2 { get; set; }

        public int? nAutoTransfusion { get; set; }

        public int? nCryoagglutinin { get; set; }

        public int? nPlasma { get; set; }

        public int? nPlatelet { get; set; }

        public int? nPureRedCell { get; set; }

        public int? nRedCell { get; set; }

        public int? nVisitId { get; set; }

        public int? nWholeBlood { get; set; }

        public string strOtherBloodName { get; set; }

        public string strPatientId { get; set; }
    }
}
