/*
 * Plain data holders for one map decoration's settings: prefab or sprite, terrain type, sort
 * order, offsets, and up to three overlayer entries, each with its own ID and X/Y offset.
 */
using UnityEngine;
using Common;
using Data;

public class DecorateConfig
{
    public ushort ID;
    public string Desc;
    public string Name;
    public ushort TerrainType;
    public string Prefab;
    public string SpriteName;
    public int SortOrder;

    public bool IsReplace;      //æå°ç°æè£é¥ç©æ¯å¦æ¶å¤±æ¿æ¢æ°å¢å®¶å¢ç
    public bool IsDynamicOrder;
    public short OffSetX;
    public short OffSetY;       //y åä¹ç¨

    public OverlayerConfig LeftOverlayer;
    public OverlayerConfig TopLeftOverlayer;
    public OverlayerConfig TopRightOverlayer;
}

public class OverlayerConfig
{
    public ushort ID;
    public short OffSetX;
    public short OffSetY;
}
