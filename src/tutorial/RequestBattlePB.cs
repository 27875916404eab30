/*
 * Protobuf-net message with twenty tags: ints, bools, two ObjectIDs, a PosStruct and three
 * repeated lists, resource and troop of SingleDataPB and troopData of TroopDataInfoPB. Optional
 * scalars are skipped when they equal their declared default, lists are skipped when empty, and
 * nested messages are skipped when null. DarkMonsterHP is the one field whose default is not zero:
 * it starts at 100 and is left off the wire while it stays 100.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"RequestBattlePB")]
	public class RequestBattlePB : IExtensible
	{
		public RequestBattlePB() {}
		
		private int _atkPlayerID;
		[ProtoMember(1, IsRequired = false, Name=@"atkPlayerID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int atkPlayerID
		{
			get { return _atkPlayerID; }
			set { _atkPlayerID = value; }
		}
		
		private int _armyID;
		[ProtoMember(2, IsRequired = false, Name=@"armyID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		
		private int _defArmyID;
		[ProtoMember(3, IsRequired = false, Name=@"defArmyID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int defArmyID
		{
			get { return _defArmyID; }
			set { _defArmyID = value; }
		}
		
		private ObjectID _city;
		[ProtoMember(4, IsRequired = false, Name=@"city", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ObjectID city
		{
			get { return _city; }
			set { _city = value; }
		}
		
		private PosStruct _point;
		[ProtoMember(5, IsRequired = false, Name=@"point", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct point
		{
			get { return _point; }
			set { _point = value; }
		}
		
		/// <summary>
		/// resource and troop share SingleDataPB as their element type and are told apart only by
		/// tags 6 and 10, so each list is decoded separately and its entries keep their stream
		/// order.
		/// </summary>
		private readonly List<SingleDataPB> _resource = new List<SingleDataPB>();
		[ProtoMember(6, Name=@"resource", DataFormat = DataFormat.Default)]
		public List<SingleDataPB> resource
		{
			get { return _resource; }
		}
		
		private int _battleID;
		[ProtoMember(7, IsRequired = false, Name=@"battleID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int battleID
		{
			get { return _battleID; }
			set { _battleID = value; }
		}
		
		/// <summary>
		/// result is a TwosComplement int with a default of 0, so a result of 0 cannot be told
		/// apart from one that was never set.
		/// </summary>
		private int _result;
		[ProtoMember(8, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		
		private bool _monsterBattle;
		[ProtoMember(9, IsRequired = false, Name=@"monsterBattle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool monsterBattle
		{
			get { return _monsterBattle; }
			set { _monsterBattle = value; }
		}
		
		private readonly List<SingleDataPB> _troop = new List<SingleDataPB>();
		[ProtoMember(10, Name=@"troop", DataFormat = DataFormat.Default)]
		public List<SingleDataPB> troop
		{
			get { return _troop; }
		}
		
		private int _blockID;
		[ProtoMember(11, IsRequired = false, Name=@"blockID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int blockID
		{
			get { return _blockID; }
			set { _blockID = value; }
		}
		
		/// <summary>
		/// atkCity is a second ObjectID beside city at tag 4; both default to null and each is
		/// omitted on its own when null.
		/// </summary>
		private ObjectID _atkCity;
		[ProtoMember(12, IsRequired = false, Name=@"atkCity", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ObjectID atkCity
		{
			get { return _atkCity; }
			set { _atkCity = value; }
		}
		
		/// <summary>
		/// Read-only list filled by appending during deserialization; merging a second stream into
		/// the same instance adds to what is already there instead of replacing it.
		/// </summary>
		private readonly List<TroopDataInfoPB> _troopData = new List<TroopDataInfoPB>();
		[ProtoMember(13, Name=@"troopData", DataFormat = DataFormat.Default)]
		public List<TroopDataInfoPB> troopData
		{
			get { return _troopData; }
		}
		
		private bool _turretAttackBattle;
		[ProtoMember(14, IsRequired = false, Name=@"turretAttackBattle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool turretAttackBattle
		{
			get { return _turretAttackBattle; }
			set { _turretAttackBattle = value; }
		}
		
		private bool _isAlliance;
		[ProtoMember(15, IsRequired = false, Name=@"isAlliance", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isAlliance
		{
			get { return _isAlliance; }
			set { _isAlliance = value; }
		}
		
		private int _cityWallLev;
		[ProtoMember(16, IsRequired = false, Name=@"cityWallLev", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cityWallLev
		{
			get { return _cityWallLev; }
			set { _cityWallLev = value; }
		}
		
		private bool _darkMonsterBattle;
		[ProtoMember(17, IsRequired = false, Name=@"darkMonsterBattle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool darkMonsterBattle
		{
			get { return _darkMonsterBattle; }
			set { _darkMonsterBattle = value; }
		}
		
		/// <summary>
		/// The initializer and DefaultValueAttribute both say 100 and must stay equal: the
		/// serializer skips a value equal to the attribute, and a reader relies on the initializer
		/// to supply it back. For example, an HP of 100 writes nothing and reads back as 100, and
		/// an HP of 0 is written as 0; if only the initializer were changed to 0, a sent 100 would
		/// read back as 0.
		/// </summary>
		private int _DarkMonsterHP = (int)100;
		[ProtoMember(18, IsRequired = false, Name=@"DarkMonsterHP", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute((int)100)]
		public int DarkMonsterHP
		{
			get { return _DarkMonsterHP; }
			set { _DarkMonsterHP = value; }
		}
		
		private int _attackDMTimes;
		[ProtoMember(19, IsRequired = false, Name=@"attackDMTimes", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int attackDMTimes
		{
			get { return _attackDMTimes; }
			set { _attackDMTimes = value; }
		}

		/// <summary>
		/// Tag 20 is the highest here; further fields need tag 21 or more, and tags 1 to 20 must
		/// keep their types so older peers still decode them.
		/// </summary>
		private int _darkMonsterID;
		[ProtoMember(20, IsRequired = false, Name=@"darkMonsterID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int darkMonsterID
		{
			get { return _darkMonsterID; }
			set { _darkMonsterID = value; }
		}
		/// <summary>
		/// Keeps unknown tags from the stream so that a re-serialized RequestBattlePB carries them
		/// forward.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
