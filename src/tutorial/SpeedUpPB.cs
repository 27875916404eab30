/*
 * Groups an int err code, an ObjectID naming an item, a TimeInfoPB and an unsigned count in one
 * protobuf-net message. The two reference fields start as null and are omitted when null. A reader
 * therefore gets null for whichever one was not sent and must null-check both before use.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "SpeedUpPB")]
	[Serializable]
	public class SpeedUpPB : IExtensible
	{
		private int _err = 0;

		private ObjectID _speedItem = null;

		private TimeInfoPB _timeInfo = null;

		/// <summary>
		/// count is unsigned and so cannot hold a negative number. It is encoded as a varint and
		/// left out when it is 0.
		/// </summary>
		private uint _count = 0U;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int err
		{
			get
			{
				return this._err;
			}
			set
			{
				this._err = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "speedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID speedItem
		{
			get
			{
				return this._speedItem;
			}
			set
			{
				this._speedItem = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "timeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB timeInfo
		{
			get
			{
				return this._timeInfo;
			}
			set
			{
				this._timeInfo = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public uint count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
