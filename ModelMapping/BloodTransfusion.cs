/*
 * Maps BLOOD_TRANSFUSION, one row per patient visit via BloodTransfusionId: paired amounts for
 * whole blood, red cell, pure red cell, plasma and autotransfusion, Platelet with Platelet21 and
 * Platelet22, Cryoagglutinin, and an other-blood name and amount.
 */
namespace ModelMapping
{
    /// <summary>
    /// 输血记录 BLOOD_TRANSFUSION
    /// </summary>
    public class BloodTransfusion
    {
        public virtual BloodTransfusionId Id { get; set; }

        /// <summary>
        /// Every amount here is decimal?, while LANNEVELBloodTransfusion uses int? and double?, so
        /// copying between the two needs explicit conversion.
        /// </summary>
        public virtual decimal? WholeBlood { get; set; }

        public virtual decimal? WholeBlood2 { get; set; }

        public virtual decimal? RedCell { get; set; }

        public virtual decimal? RedCell2 { get; set; }

        public virtual decimal? PureRedCell { get; set; }

        public virtual decimal? PureRedCell2 { get; set; }

        public virtual decimal? Plasma { get; set; }

        public virtual decimal? Plasma2 { get; set; }

        public virtual decimal? Platelet { get; set; }

        public virtual decimal? Platelet21 { get; set; }

        public virtual decimal? Platelet22 { get; set; }

        public virtual decimal? Cryoagglutinin { get; set; }

        public virtual decimal? Autotransfusion { get; set; }

        public virtual decimal? Autotransfusion2 { get; set; }

        public virtual string OtherBloodName { get; set; }

        public virtual decimal? Others { get; set; }
    }
}
