/*
 * One row pairing an item given by StrDM, StrMC, StrGG and StrDW with its StrYBDM, StrYBMC and
 * StrYBDW entries. It also has a charge type, further string codes and one nullable decimal,
 * dYBDJ. Its property names start with a capital Str, unlike the other models.
 */
namespace EMRS.DataModel
{
    public class IHDBZDM_VS_YBDM
    {
        public string StrChargeType { get; set; }

        public string StrDM { get; set; }

        public string StrMC { get; set; }

        public string StrGG { get; set; }

        public string StrDW { get; set; }

        public string StrYBDM { get; set; }

        public string StrYBMC { get; set; }

        public string StrYBDW { get; set; }

        public string StrMZFL { get; set; }

        public string StrZYFL { get; set; }

        public string StrSFYB { get; set; }

        public string StrZFBL { get; set; }

        public decimal? dYBDJ { get; set; }

        public string StrPYT { get; set; }
    }
}
