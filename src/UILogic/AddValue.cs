/*
 * Holds a list of uint types and a list of float values; the getters return the lists themselves,
 * so callers fill and read them directly.
 */
using System.Collections.Generic;

namespace UILogic
{
    public class AddValue
    {
        private List<uint> mAddTypeList = new List<uint>();
        private List<float> mAddValueList = new List<float>();

        public List<uint> GetAddTypeList()
        {
            return mAddTypeList;
        }

        public List<float> GetAddValueList()
        {
            return mAddValueList;
        }
    }
}
