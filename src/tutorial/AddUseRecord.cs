/*
 * Defines a protobuf-net message of three optional int fields, tagged 1 to 3, which protobuf-net
 * reads and writes by reflecting over the attributes. Each field is encoded as a varint and is
 * left off the wire when it equals its declared default of 0. A missing tag therefore reads back
 * as 0.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "AddUseRecord")]
	[Serializable]
	public class AddUseRecord : IExtensible
	{
		private int _oid = 0;

		private int _num = 0;

		private int _cate = 0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "oid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int num
		{
			get
			{
				return this._num;
			}
			set
			{
				this._num = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "cate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int cate
		{
			get
			{
				return this._cate;
			}
			set
			{
				this._cate = value;
			}
		}

		/// <summary>
		/// Hands protobuf-net the holder for fields with unknown tags, creating it on demand when
		/// createIfMissing is true. Data sent under a newer schema can then survive a read and a
		/// re-write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
