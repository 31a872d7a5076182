#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System.ComponentModel;

namespace packet {
}

#pragma warning restore 1591, 0612, 3021
#endregion
