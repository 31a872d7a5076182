/*
 * Defines a protobuf-net message whose only field is a repeated list of Build entries, each with
 * an Index, a state from the two-value BuildState enum and two signed times. Each Build is written
 * as its own length-delimited sub-message under tag 1, one per list element, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCBuildingTimerInfo")]
	public class SCBuildingTimerInfo : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Readonly and created with the instance, so protobuf-net fills it by adding decoded items
		/// rather than replacing it; deserializing into an existing instance appends to whatever
		/// the list already holds.
		/// </summary>
		private readonly List<Build> _Builds = new List<Build>();
		
		/// <summary>
		/// Repeated and not required, so an empty list writes nothing, and a message without tag 1
		/// decodes to an empty list.
		/// </summary>
		[ProtoMember(1, DataFormat=DataFormat.Default, Name="Builds")]
		public List<Build> Builds
		{
			get
			{
				return this._Builds;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[Serializable, ProtoContract(Name="Build")]
		public class Build : IExtensible
		{
			private uint _Index;
			
			private BuildState _State;
			
			private long _AllTime;
			
			private long _SurplusTime;

			private IExtension extensionObject;
			
			[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Index")]
			public uint Index
			{
				get
				{
					return this._Index;
				}
				set
				{
					this._Index = value;
				}
			}
			
			[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="State")]
			public BuildState State
			{
				get
				{
					return this._State;
				}
				set
				{
					this._State = value;
				}
			}
			
			[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="AllTime")]
			public long AllTime
			{
				get
				{
					return this._AllTime;
				}
				set
				{
					this._AllTime = value;
				}
			}
			
			[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="SurplusTime")]
			public long SurplusTime
			{
				get
				{
					return this._SurplusTime;
				}
				set
				{
					this._SurplusTime = value;
				}
			}

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}

		/// <summary>
		/// BuildStateIdle is 0, which is also the default of Build.State, so a new Build reports
		/// idle until State is set.
		/// </summary>
		[ProtoContract(Name="BuildState")]
		public enum BuildState
		{
			[ProtoEnum(Name="BuildStateIdle", Value=0)]
			BuildStateIdle,
			[ProtoEnum(Name="BuildStateLevelUp", Value=1)]
			BuildStateLevelUp
		}
	}
}
