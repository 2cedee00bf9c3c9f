/*
 * Holds six strings only: the StrDW, StrGG, StrMC, StrYBMC and StrZFBL fields of IHDBZDM_VS_YBDM
 * in lower-case form, plus a memo.
 */
namespace EMRS.DataModel
{
    public class IHDBZDMVSYBDM
    {
        public string strDW { get; set; }

        public string strGG { get; set; }

        public string strMC { get; set; }

        public string strMemo { get; set; }

        public string strYBMC { get; set; }

        public string strZFBL { get; set; }
    }
}
