/*
 * Carries a repeated list of AddPropertyPB entries and two optional int fields in one protobuf-net
 * message. The list is created with the instance and has no setter, so protobuf-net appends
 * decoded entries into it. Deserializing onto an instance that already holds entries adds to them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "BuffListPB")]
	[Serializable]
	public class BuffListPB : IExtensible
	{
		private readonly List<AddPropertyPB> _buffList = new List<AddPropertyPB>();

		private int _oid = 0;

		private int _pid = 0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<AddPropertyPB> buffList
		{
			get
			{
				return this._buffList;
			}
		}

		/// <summary>
		/// oid and pid are skipped on write when they are 0, and an absent tag reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "oid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int oid
		{
			get
			{
				return this._oid;
			}
			set
			{
				this._oid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int pid
		{
			get
			{
				return this._pid;
			}
			set
			{
				this._pid = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
