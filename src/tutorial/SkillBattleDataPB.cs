/*
 * Describes one skill's battle data as an int id plus three repeated lists of buff, summon and hit
 * entries, each entry type declared as a nested class. All three lists are created with the
 * instance and have no setters, so they are never null and protobuf-net fills them by appending
 * during a read. Each nested class is a separate protobuf-net message with its own tags starting
 * at 1 and its own holder for unknown fields. Tags inside an entry therefore never clash with the
 * outer tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "SkillBattleDataPB")]
	[Serializable]
	public class SkillBattleDataPB : IExtensible
	{
		private int _id = 0;

		private readonly List<SkillBattleDataPB.BuffInfoPB> _buffList = new List<SkillBattleDataPB.BuffInfoPB>();

		private readonly List<SkillBattleDataPB.SummonInfoPB> _summonList = new List<SkillBattleDataPB.SummonInfoPB>();

		private readonly List<SkillBattleDataPB.HitInfoPB> _hitList = new List<SkillBattleDataPB.HitInfoPB>();

		private IExtension extensionObject;

		/// <summary>
		/// id is a varint under tag 1, and a value of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Each element is written as a separate length-prefixed BuffInfoPB under tag 2, and the
		/// list order is kept on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = "buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SkillBattleDataPB.BuffInfoPB> buffList
		{
			get
			{
				return this._buffList;
			}
		}

		[global::ProtoBuf.ProtoMember(3, Name = "summonList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SkillBattleDataPB.SummonInfoPB> summonList
		{
			get
			{
				return this._summonList;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name = "hitList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SkillBattleDataPB.HitInfoPB> hitList
		{
			get
			{
				return this._hitList;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// One buff entry of the skill, with buffID under tag 1 and a double amount under tag 2.
		/// Each field is omitted when it is zero.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = "BuffInfoPB")]
		[Serializable]
		public class BuffInfoPB : IExtensible
		{
			private int _buffID = 0;

			private double _value = 0.0;

			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0)]
			public int buffID
			{
				get
				{
					return this._buffID;
				}
				set
				{
					this._buffID = value;
				}
			}

			/// <summary>
			/// The skip test compares against 0.0, so only an exact zero is dropped and any tiny
			/// non-zero amount is still sent.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0.0)]
			public double value
			{
				get
				{
					return this._value;
				}
				set
				{
					this._value = value;
				}
			}

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}

		/// <summary>
		/// One summon entry with id, lv and count under tags 1 to 3. Every field defaults to 0, so
		/// an entry whose fields are all zero serializes to an empty sub-message but still counts
		/// as one element of summonList.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = "SummonInfoPB")]
		[Serializable]
		public class SummonInfoPB : IExtensible
		{
			private int _id = 0;

			private int _lv = 0;

			private int _count = 0;

			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0)]
			public int id
			{
				get
				{
					return this._id;
				}
				set
				{
					this._id = value;
				}
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0)]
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

			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}

		/// <summary>
		/// One hit record that names a target by targetType and targetID, with a count. The same
		/// zero-default rules as in SummonInfoPB apply, so a targetID of 0 cannot be told apart
		/// from an absent one.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = "HitInfoPB")]
		[Serializable]
		public class HitInfoPB : IExtensible
		{
			private int _targetType = 0;

			private int _targetID = 0;

			private int _count = 0;

			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0)]
			public int targetType
			{
				get
				{
					return this._targetType;
				}
				set
				{
					this._targetType = value;
				}
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "targetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(0)]
			public int targetID
			{
				get
				{
					return this._targetID;
				}
				set
				{
					this._targetID = value;
				}
			}

			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}
	}
}
