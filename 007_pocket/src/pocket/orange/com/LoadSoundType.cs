namespace pocket.orange.com
{
    /// <summary>
    /// 加载模式枚举
    /// </summary>
    public enum LoadSoundType
    {
        /// <summary>
        /// Resources加载模式
        /// </summary>
        TYPE_RESOURCES = 0,
        /// <summary>
        /// 流媒体加载模式
        /// </summary>
        TYPE_STREAMINGASSET,
    }
}
