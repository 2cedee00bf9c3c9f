/*
 * Staff row of six strings: employee number, name, input code, job, title and user name.
 */
namespace EMRS.DataModel
{
    public class IHDStaff
    {
        public string strEmpNO { get; set; }

        public string strName { get; set; }

        public string strInputCode { get; set; }

        public string strJob { get; set; }

        public string strTitle { get; set; }

        public string strUserName { get; set; }
    }
}
