/*
 * Inherits BaseValidate's empty-value check unchanged and adds no members of its own.
 */
using System.Xml.Serialization;


using DataDeal;



namespace DataDeal.LANNEVELTemplet
{
    public class OutpPrescClassValidate : BaseValidate
    {
    }
}
