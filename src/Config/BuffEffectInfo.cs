/*
 * Pairs an effect ID with a double value to apply.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class BuffEffectInfo
    {
        public uint ID;
        public double ApplyValue;
    }
}
