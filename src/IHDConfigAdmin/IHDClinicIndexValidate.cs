/*
 * Adds no members of its own; its checks are inherited from BaseValidate.
 */
using DataDeal;
using NHibernate;
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDClinicIndexValidate : BaseValidate
    {
    }
}
