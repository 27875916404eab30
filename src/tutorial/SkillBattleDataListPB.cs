/*
 * Wraps a repeated field of SkillBattleDataPB messages under tag 1. The list reference cannot be
 * replaced, so callers fill it with Add and protobuf-net appends decoded entries to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "SkillBattleDataListPB")]
	[Serializable]
	public class SkillBattleDataListPB : IExtensible
	{
		private readonly List<SkillBattleDataPB> _skillList = new List<SkillBattleDataPB>();

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SkillBattleDataPB> skillList
		{
			get
			{
				return this._skillList;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
