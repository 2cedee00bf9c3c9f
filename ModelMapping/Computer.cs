/*
 * Maps one COMPUTER row describing a client machine: its id, name, disk id, IP and MAC address,
 * department and ward, the numeric SecretLevel, Valid and Position values, and the Verifydata
 * text.
 */
namespace ModelMapping
{
    /// <summary>
    /// COMPUTER: the client computers, their place, secret level and passport (verify data).
    /// </summary>
    public class Computer
    {
        public virtual string ComputerId { get; set; }

        public virtual string ComputerName { get; set; }

        public virtual string HdId { get; set; }

        public virtual string IpAddress { get; set; }

        public virtual string MacAddress { get; set; }

        public virtual string DeptCode { get; set; }

        public virtual string WardCode { get; set; }

        public virtual decimal? SecretLevel { get; set; }

        public virtual decimal? Valid { get; set; }

        public virtual decimal? Position { get; set; }

        public virtual string Verifydata { get; set; }
    }
}
