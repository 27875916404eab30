/*
 * Protobuf-net message with two bools at tags 1 and 2, then two repeated lists of ArmyInfoDataPB:
 * armyList at tag 3 and movingList at tag 4. Both lists share one element type, so the only thing
 * that puts an entry in one list or the other is the tag it arrives under.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"DeclareBattleDataPB")]
	public class DeclareBattleDataPB : IExtensible
	{
		public DeclareBattleDataPB() {}
		
		private bool _beginBattle;
		[ProtoMember(1, IsRequired = false, Name=@"beginBattle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool beginBattle
		{
			get { return _beginBattle; }
			set { _beginBattle = value; }
		}
		
		private bool _inBattle;
		[ProtoMember(2, IsRequired = false, Name=@"inBattle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool inBattle
		{
			get { return _inBattle; }
			set { _inBattle = value; }
		}
		
		/// <summary>
		/// An empty list writes nothing, and on reading the list is filled by appending, so it is
		/// empty rather than null when the tag is absent.
		/// </summary>
		private readonly List<ArmyInfoDataPB> _armyList = new List<ArmyInfoDataPB>();
		[ProtoMember(3, Name=@"armyList", DataFormat = DataFormat.Default)]
		public List<ArmyInfoDataPB> armyList
		{
			get { return _armyList; }
		}
		
		private readonly List<ArmyInfoDataPB> _movingList = new List<ArmyInfoDataPB>();
		[ProtoMember(4, Name=@"movingList", DataFormat = DataFormat.Default)]
		public List<ArmyInfoDataPB> movingList
		{
			get { return _movingList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
