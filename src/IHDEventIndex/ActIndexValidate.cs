/*
 * Validator for activity indexes that adds nothing beyond BaseValidate.
 */
using EMRS.DataModel;



namespace DataDeal.IHDEventIndex
{
    public class ActIndexValidate : BaseValidate
    {
        public ActIndexValidate()
        {
        }


    }
}
