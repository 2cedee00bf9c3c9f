/*
 * A typed List of IHDDBMrFileIndex entries that adds no members.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class IHDDBMrFileIndexList : List<IHDDBMrFileIndex>
    {
    }
}
