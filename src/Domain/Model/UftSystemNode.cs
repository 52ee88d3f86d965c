namespace WelneDor.Domain.Model
{
    /// <summary>
    /// UFT系统节点
    /// </summary>
    public class UftSystemNode
    {
        /// <summary>
        /// 系统号
        /// </summary>
        public int SystemNo { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string SystemName { get; set; }
    }
}
