/*
 * Combines a skill id and a skill type with two nested messages, SkillBattleDataPB and TimeInfoPB,
 * in one protobuf-net message. The nested fields are written as length-prefixed sub-messages. They
 * start as null and stay null after a read unless their tag is present, so readers must null-check
 * battleData and timeInfo.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "HeroSkillFinalDataPB")]
	[Serializable]
	public class HeroSkillFinalDataPB : IExtensible
	{
		private int _skillID = 0;

		private SkillBattleDataPB _battleData = null;

		private TimeInfoPB _timeInfo = null;

		private int _skillType = 0;

		private IExtension extensionObject;

		/// <summary>
		/// skillID and skillType are plain varints, and each is dropped from the output when it is
		/// 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int skillID
		{
			get
			{
				return this._skillID;
			}
			set
			{
				this._skillID = value;
			}
		}

		/// <summary>
		/// A null battleData is omitted on write. A non-null one is written whole as a sub-message
		/// under tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "battleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SkillBattleDataPB battleData
		{
			get
			{
				return this._battleData;
			}
			set
			{
				this._battleData = value;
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

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int skillType
		{
			get
			{
				return this._skillType;
			}
			set
			{
				this._skillType = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
