/*
 * Declares a validator for exam classes that relies only on BaseValidate.
 */
using EMRS.DataModel;

namespace DataDeal.IHDConfigAdmin
{
    public class ExamClassDictValidate : BaseValidate
    {
    }
}
