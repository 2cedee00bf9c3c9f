/*
 * Maps one OPERATING_ROOM row: room number, department code and status, all strings.
 */
namespace ModelMapping
{
    /// <summary>
    /// 手术室 OPERATING_ROOM
    /// </summary>
    public class OperatingRoom
    {
        public virtual string RoomNo { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual string Status { get; set; }
    }
}
