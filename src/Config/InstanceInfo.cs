/*
 * Describes one instance: index, name, a double difficulty and an icon.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class InstanceInfo
    {
        public uint Index;
        public string Name;
        public double Difficulty;
        public string SmallIcon;
    }
}
