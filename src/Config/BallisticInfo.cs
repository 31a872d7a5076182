/*
 * Describes one trajectory type: a bullet prefab name, plus an inflexion and a height as doubles.
 */
using System;
namespace Config
{
    public class BallisticInfo
    {
        public uint Type;
        public string BulletPrefab;                     //弹道预设
        public double Inflexion;                        //拐点
        public double MaxHeight;                        //最大高度
    }
}
