using System;

namespace ModelMapping
{
    /// <summary>
    /// The key of DRUG_DISPENSE_REQ: WARD, POST_DATE_TIME.
    /// </summary>
    public class DrugDispenseReqId : CompositeKey
    {
        public virtual string Ward { get; set; }

        public virtual DateTime PostDateTime { get; set; }
    }
}
