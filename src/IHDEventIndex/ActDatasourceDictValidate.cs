/*
 * Declares a validator with an empty constructor and no members beyond BaseValidate.
 */
using NHibernate;

namespace DataDeal.IHDEventIndex
{
    public class ActDatasourceDictValidate : BaseValidate
    {
        public ActDatasourceDictValidate() 
        { 

        }

    }
}
