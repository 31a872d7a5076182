/*
 * Carries one system message: its content as raw bytes, a time as text, and a flag for showing it
 * as a running banner, each a required field.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A system message; IsRun also shows it as a running banner.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCSysInfo")]
	public partial class SCSysInfo : IExtensible
	{
		private byte[] _Content;
		/// <summary>
		/// Time is a string, which protobuf-net reads and writes as UTF-8, while Content stays raw
		/// bytes; the time's format is not fixed here.
		/// </summary>
		private string _Time;
		private bool _IsRun;
		[ProtoMember(1, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Time", DataFormat = DataFormat.Default)]
		public string Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"IsRun", DataFormat = DataFormat.Default)]
		public bool IsRun
		{
			get { return _IsRun; }
			set { _IsRun = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
