/*
 * Carries a plain repeated list of unsigned ids for protobuf-net, with no nested message type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the researched science ids.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleSciencesInfo")]
	public partial class SCRoleSciencesInfo : IExtensible
	{
		/// <summary>
		/// No IsPacked option is set, so each id is written with its own key byte; three small ids
		/// cost at least six bytes.
		/// </summary>
		private readonly List<uint> _IDs = new List<uint>();
		[ProtoMember(1, Name=@"IDs", DataFormat = DataFormat.TwosComplement)]
		public List<uint> IDs
		{
			get { return _IDs; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
