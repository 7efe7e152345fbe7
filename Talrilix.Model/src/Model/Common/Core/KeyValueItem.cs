namespace Talrilix.Model.Common.Core
{
    /// <summary>
    /// key value 键值对
    /// </summary>
    /// <typeparam name="T1">Key类型</typeparam>
    /// <typeparam name="T2">Value类型</typeparam>
    public class KeyValueItem<T1, T2>
    {
        /// <summary>
        /// Key值
        /// </summary>
        public T1 Key { get; set; }
        /// <summary>
        /// Value值
        /// </summary>
        public T2 Value { get; set; }
        /// <summary>
        /// Key and value can only be set together through this constructor; there is no
        /// parameterless constructor.
        /// </summary>
        public KeyValueItem(T1 key, T2 value)
        {
            Key = key;
            Value = value;
        }
    }
}
