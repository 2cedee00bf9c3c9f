namespace DataDeal.IHDConfigAdmin
{
    /// <summary>
    /// Declares no members, so its behaviour is only what BaseValidate provides.
    /// </summary>
    public class ExamSubclassDictValidate:BaseValidate
    {

    }
}
