/*
 * Pairs an IsAdd flag with a nested PBApplierInfo; both fields are required.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// An applier was added to (IsAdd) or removed from the legion apply list.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBroLegionApplyListChange")]
	public partial class SCBroLegionApplyListChange : IExtensible
	{
		private bool _IsAdd;
		/// <summary>
		/// Written whether IsAdd is true or false, so a removal still carries the full applier
		/// record as field 2 (key 0x12).
		/// </summary>
		private PBApplierInfo _Applier;
		[ProtoMember(1, IsRequired = true, Name=@"IsAdd", DataFormat = DataFormat.Default)]
		public bool IsAdd
		{
			get { return _IsAdd; }
			set { _IsAdd = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Applier", DataFormat = DataFormat.Default)]
		public PBApplierInfo Applier
		{
			get { return _Applier; }
			set { _Applier = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
