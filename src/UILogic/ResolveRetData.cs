/*
 * Holds resolve results: component and amethyst counts plus uint-keyed reform items, returned as
 * the same live dictionary instance.
 */
using System.Collections.Generic;

namespace UILogic
{
    public class ResolveRetData
    {
        public uint RetComponent;
        public uint RetAmethyst;

        private Dictionary<uint, uint> mReformItemsDic = new Dictionary<uint, uint>();

        public Dictionary<uint, uint> GetRetReformItemsDic()
        {
            return mReformItemsDic;
        }
    }
}
