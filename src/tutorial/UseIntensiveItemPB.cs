/*
 * Carries a flag, a count, an int troopID and an err code, tagged 1 to 4, in one protobuf-net
 * message. troopID here is a plain int, unlike the ObjectID that TroopPB uses for its troopID, so
 * the two fields are not interchangeable types.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "UseIntensiveItemPB")]
	[Serializable]
	public class UseIntensiveItemPB : IExtensible
	{
		private bool _isAuto = false;

		private int _count = 0;

		private int _troopID = 0;

		private int _err = 0;

		private IExtension extensionObject;

		/// <summary>
		/// isAuto is written as varint 1 only when it is true. False equals the default and is left
		/// off, and an absent tag reads back as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "isAuto", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(false)]
		public bool isAuto
		{
			get
			{
				return this._isAuto;
			}
			set
			{
				this._isAuto = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int count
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

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "troopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int troopID
		{
			get
			{
				return this._troopID;
			}
			set
			{
				this._troopID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
