using Talrilix.braderio.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 讲述人基本信息
    /// </summary>
    public class Narrator
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Narrator()
        {
            // Pitch has a private setter, so the 5 set here is its only value; callers may still
            // change Speed and Volume.
            Speed = 5;
            Volume = 9;
            Pitch = 5;
        }
        /// <summary>
        /// 讲述人名称
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// 讲述人音量
        /// </summary>
        public int Volume { get; set; }
        /// <summary>
        /// 语速
        /// </summary>
        public int Speed { get; set; }
        /// <summary>
        /// 音调
        /// </summary>
        public int Pitch { get; private set; }
    }
}
