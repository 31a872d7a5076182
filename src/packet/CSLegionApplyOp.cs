/*
 * Sends RoleID as ulong field 1 and an Operation choice as field 2, with the enum encoded as the
 * varint of its value.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLegionApplyOp")]
	public partial class CSLegionApplyOp : IExtensible
	{
		private ulong _RoleID;
		private Operation _Op;
		[ProtoMember(1, IsRequired = true, Name=@"RoleID", DataFormat = DataFormat.TwosComplement)]
		public ulong RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}
		/// <summary>
		/// With IsRequired set, AGREE (0) still appears on the wire as 10 00, while REJECT appears
		/// as 10 01.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Op", DataFormat = DataFormat.TwosComplement)]
		public Operation Op
		{
			get { return _Op; }
			set { _Op = value; }
		}
		/// <summary>
		/// Accept (0) or reject (1) the application, as UIGuildApplierItem sends it.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Operation")]
		public enum Operation
		{
			
			/// <summary>
			/// Only these numeric values are encoded, never the names.
			/// </summary>
			[ProtoEnum(Name=@"AGREE", Value=0)]
			AGREE = 0,
			
			[ProtoEnum(Name=@"REJECT", Value=1)]
			REJECT = 1
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
