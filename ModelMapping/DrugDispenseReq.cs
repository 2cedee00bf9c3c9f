/*
 * Maps a dispensing request row holding just its composite key and a dispensary string.
 */
using System;

namespace ModelMapping
{
    /// <summary>
    /// DRUG_DISPENSE_REQ: 药品发药申请.
    /// </summary>
    public class DrugDispenseReq
    {
        public virtual DrugDispenseReqId Id { get; set; }

        public virtual string Dispensary { get; set; }
    }
}
