/*
 * Declares a validator type that adds no members of its own to BaseValidate.
 */
using NHibernate;
using ModelMapping;

namespace DataDeal.IHDDiagTreatAdmin
{
    public class OutpMrValidate : BaseValidate
    {

    }

}
