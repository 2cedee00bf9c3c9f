/*
 * Maps one NURSERECORD_IMAGESHEET row: a line of text placed at a page and line number, plus a
 * separate start page and start line.
 */
namespace ModelMapping
{
    /// <summary>
    /// NURSERECORD_IMAGESHEET: 护理记录单内容集
    /// </summary>
    public class NurserecordImagesheet
    {
        public virtual NurserecordImagesheetId Id { get; set; }

        public virtual decimal? PageNo { get; set; }

        public virtual decimal? LineNo { get; set; }

        public virtual decimal? StartPageNo { get; set; }

        public virtual decimal? StartLineNo { get; set; }

        public virtual string Description { get; set; }
    }
}
