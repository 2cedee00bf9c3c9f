/*
 * A named list of insurance code rows, adding no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDINSUR_CODE_DICTLIST : List<IHDINSUR_CODE_DICT>
    {
    }
}
