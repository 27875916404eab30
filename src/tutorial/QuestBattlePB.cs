/*
 * Protobuf-net message with a PosStruct pair, target and @out, and ten ints, numbered 1 to 12.
 * Every field is optional with a default of 0 or null, so only values that differ from those
 * defaults are written, and reading restores absent fields to the same defaults. armyID, playerID,
 * attackDMTimes and darkMonsterID also appear in RequestBattlePB under different tags, so decoding
 * one type's bytes as the other would put values under the wrong names.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"QuestBattlePB")]
	public class QuestBattlePB : IExtensible
	{
		public QuestBattlePB() {}
		
		private int _armyID;
		[ProtoMember(1, IsRequired = false, Name=@"armyID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		
		private PosStruct _target;
		[ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct target
		{
			get { return _target; }
			set { _target = value; }
		}
		
		private PosStruct _out;
		[ProtoMember(3, IsRequired = false, Name=@"out", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct @out
		{
			get { return _out; }
			set { _out = value; }
		}
		
		private int _err;
		[ProtoMember(4, IsRequired = false, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		
		private int _cate;
		[ProtoMember(5, IsRequired = false, Name=@"cate", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int cate
		{
			get { return _cate; }
			set { _cate = value; }
		}


		/// <summary>
		/// time is a plain TwosComplement int, so any value up to int.MaxValue fits, and a negative
		/// time costs ten bytes on the wire.
		/// </summary>
		private int _time;
		[ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		
		private int _declareBattleID;
		[ProtoMember(7, IsRequired = false, Name=@"declareBattleID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int declareBattleID
		{
			get { return _declareBattleID; }
			set { _declareBattleID = value; }
		}
		
		private int _queueID;
		[ProtoMember(8, IsRequired = false, Name=@"queueID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int queueID
		{
			get { return _queueID; }
			set { _queueID = value; }
		}
		
		private int _troopCount;
		[ProtoMember(9, IsRequired = false, Name=@"troopCount", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int troopCount
		{
			get { return _troopCount; }
			set { _troopCount = value; }
		}
		
		private int _playerID;
		[ProtoMember(10, IsRequired = false, Name=@"playerID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		
		private int _attackDMTimes;
		[ProtoMember(11, IsRequired = false, Name=@"attackDMTimes", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int attackDMTimes
		{
			get { return _attackDMTimes; }
			set { _attackDMTimes = value; }
		}

		/// <summary>
		/// Tag 12 is the highest in use; new fields need tag 13 or above so existing readers keep
		/// decoding tags 1 to 12 as before.
		/// </summary>
		private int _darkMonsterID;
		[ProtoMember(12, IsRequired = false, Name=@"darkMonsterID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int darkMonsterID
		{
			get { return _darkMonsterID; }
			set { _darkMonsterID = value; }
		}
		/// <summary>
		/// Unknown tags, such as 13 from a peer with a larger schema, are stored here on read and
		/// emitted again on write.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
