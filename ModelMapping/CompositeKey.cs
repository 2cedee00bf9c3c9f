using System.Linq;
using System.Reflection;

namespace ModelMapping
{
    /// <summary>
    /// Base of the composite keys (class XxxId of entity Xxx): two keys are equal when all their
    /// properties are.
    /// </summary>
    public abstract class CompositeKey
    {
        private object[] Values()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => p.GetValue(this, null)).ToArray();
        }

        public override bool Equals(object obj)
        {
            CompositeKey other = obj as CompositeKey;
            return other != null && other.GetType() == GetType() && Values().SequenceEqual(other.Values());
        }

        public override int GetHashCode()
        {
            return Values().Aggregate(17, (hash, v) => hash * 31 + (v == null ? 0 : v.GetHashCode()));
        }
    }
}
