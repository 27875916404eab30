/*
 * Pairs an int index with one nested HeroSkillFinalDataPB in a protobuf-net message. An index of 0
 * equals the default and is not written, so a reader cannot tell it apart from an absent index.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "HeroSkillSoltDataPB")]
	[Serializable]
	public class HeroSkillSoltDataPB : IExtensible
	{
		private int _index = 0;

		/// <summary>
		/// Stays null after a read when tag 2 is absent.
		/// </summary>
		private HeroSkillFinalDataPB _skillData = null;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "skillData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HeroSkillFinalDataPB skillData
		{
			get
			{
				return this._skillData;
			}
			set
			{
				this._skillData = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
