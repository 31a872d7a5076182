/*
 * Maps a building type to its prefab name.
 */
using System;
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class ResAreaBuildingModelInfo
    {
        public uint Type;
        public string Prefab;
    }    
}
