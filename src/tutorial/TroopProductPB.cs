/*
 * Bundles seven fields, tagged 1 to 7, in one protobuf-net message: a repeated list of
 * SingleDataPB entries, a timeID, a lastTime int, an err code, a nested TimeInfoPB, an ObjectID
 * and a productionMode int. The two reference fields start as null and stay null after a read
 * unless their tags are present. A timeID appears both here and inside TimeInfoPB, and the code
 * keeps no link between the two, so they can differ.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "TroopProductPB")]
	[Serializable]
	public class TroopProductPB : IExtensible
	{
		private readonly List<SingleDataPB> _troop = new List<SingleDataPB>();

		private int _timeID = 0;

		/// <summary>
		/// The code does not fix a unit for lastTime. As with the other ints, a value of 0 is not
		/// written and an absent tag reads back as 0.
		/// </summary>
		private int _lastTime = 0;

		private int _err = 0;

		private TimeInfoPB _timeInfo = null;

		private ObjectID _city = null;

		/// <summary>
		/// productionMode is an int, not an enum, so any value decodes without error, and checking
		/// it falls to the code that reads it.
		/// </summary>
		private int _productionMode = 0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "troop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SingleDataPB> troop
		{
			get
			{
				return this._troop;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "timeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int timeID
		{
			get
			{
				return this._timeID;
			}
			set
			{
				this._timeID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int lastTime
		{
			get
			{
				return this._lastTime;
			}
			set
			{
				this._lastTime = value;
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

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "timeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "city", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID city
		{
			get
			{
				return this._city;
			}
			set
			{
				this._city = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "productionMode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int productionMode
		{
			get
			{
				return this._productionMode;
			}
			set
			{
				this._productionMode = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
