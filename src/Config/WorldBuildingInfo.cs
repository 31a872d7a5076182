/*
 * Describes one world building per id and level: type, unsigned output, names and prefab.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class WorldBuildingInfo
    {
        public uint id;     // ID

        public uint level;

        public uint type;       //类型

        public uint output;     //资源产量

        public string name;     //名字

        public string resName;  //资源对应的名字

        public string prefab;   //对应预制
    }
}
