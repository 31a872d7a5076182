using Data;

/// <summary>
/// 加速弹出框的参数: what is sped up and its times going in, the chosen way (gold or an item and
/// its count) coming back through PopupSpeed.SpeedItemCallBack.
/// </summary>
public class SpeedInfo
{
    /// <summary>
    /// 加速类型
    /// </summary>
    public SpeedType type;
    /// <summary>
    /// 总时间(秒)
    /// </summary>
    public long totalTime;
    /// <summary>
    /// 剩余时间(秒)
    /// </summary>
    public long currentTime;
    /// <summary>
    /// 行军队列索引(军队移动加速用)
    /// </summary>
    public uint moveIndex;
    /// <summary>
    /// true: 金币加速; false: 道具加速
    /// </summary>
    public bool goldSpeed;
    /// <summary>
    /// 加速道具ID
    /// </summary>
    public uint itemId;
    /// <summary>
    /// 加速道具数量
    /// </summary>
    public uint itemCount;
}
