/*
 * Maps ACT_SUBCLASS_DICT: each subclass code with its name and the ActClassCode of the class it
 * falls under.
 */
namespace ModelMapping
{
    /// <summary>
    /// ACT_SUBCLASS_DICT: 活动子类字典
    /// </summary>
    public class ActSubclassDict
    {
        public virtual string ActSubclassCode { get; set; }

        public virtual string ActClassCode { get; set; }

        public virtual string ActSubclassName { get; set; }
    }
}
