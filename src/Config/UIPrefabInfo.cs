/*
 * Holds a UI prefab with its type and load batch.
 */
using System;
namespace Config
{
    public class UIPrefabInfo
    {
        public uint Type;
        public uint LoadBatch;          //载入批次
        public string Prefab;
    }
}
