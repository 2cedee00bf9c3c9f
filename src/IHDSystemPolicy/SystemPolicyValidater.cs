/*
 * Declares SystemPolicyValidater implementing ISystemPolicyValidater, with no members declared
 * here.
 */
using ModelMapping;
namespace DataDeal.IHDSystemPolicy
{
    public class SystemPolicyValidater : ISystemPolicyValidater
    {
    }
}
