/*
 * Declares a validator for dictionary and length settings that uses only BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class IHDDictAndLengthValidate : BaseValidate
    {
    }
}
