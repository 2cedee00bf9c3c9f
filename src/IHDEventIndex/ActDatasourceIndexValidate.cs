/*
 * Declares a BaseValidate subclass with only an empty parameterless constructor.
 */
using NHibernate;

namespace DataDeal.IHDEventIndex
{
    public class ActDatasourceIndexValidate : BaseValidate
    {
        public ActDatasourceIndexValidate()
        {

        }
    }
}
