/*
 * Describes one troop as a protobuf-net message with eight fields, tagged 1 to 8: an err code, an
 * ObjectID, a level, three intensive-level ints, a repeated list of IntensiveBuffPB entries and a
 * star level. Scalar fields are omitted on write when they equal their default, and troopID is
 * omitted when it is null. The buff list is never null and is filled by appending.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "TroopPB")]
	[Serializable]
	public class TroopPB : IExtensible
	{
		private int _err = 0;

		private ObjectID _troopID = null;

		/// <summary>
		/// The level starts at 1 rather than 0, matching DefaultValue(1). A level of 1 is therefore
		/// not written and an absent tag reads back as 1, while a level of 0 is written explicitly
		/// as varint 0. Changing one of these two values without the other breaks that match.
		/// </summary>
		private int _lv = 1;

		private int _intensiveLv = 0;

		private int _intensiveExp = 0;

		private int _intensivePower = 0;

		private readonly List<IntensiveBuffPB> _intensiveBuff = new List<IntensiveBuffPB>();

		private int _starLv = 0;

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

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "troopID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID troopID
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

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(1)]
		public int lv
		{
			get
			{
				return this._lv;
			}
			set
			{
				this._lv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "intensiveLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int intensiveLv
		{
			get
			{
				return this._intensiveLv;
			}
			set
			{
				this._intensiveLv = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "intensiveExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int intensiveExp
		{
			get
			{
				return this._intensiveExp;
			}
			set
			{
				this._intensiveExp = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "intensivePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int intensivePower
		{
			get
			{
				return this._intensivePower;
			}
			set
			{
				this._intensivePower = value;
			}
		}

		/// <summary>
		/// Tag 7 sits among the scalar tags. Its position does not affect reading, because protobuf
		/// locates fields by tag number, not by their order in the message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name = "intensiveBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<IntensiveBuffPB> intensiveBuff
		{
			get
			{
				return this._intensiveBuff;
			}
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "starLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int starLv
		{
			get
			{
				return this._starLv;
			}
			set
			{
				this._starLv = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
