/*
 * Protobuf-net message with five ints, a bool and a nested ArmyCellDataPB under tags 1 to 7. Every
 * field is optional with a default of 0, false or null, so only values that differ from those
 * defaults reach the wire. A reader must treat a null armyData as absent and an int of 0 as
 * possibly unset.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"SpeedUpBattleQueuePB")]
	public class SpeedUpBattleQueuePB : IExtensible
	{
		public SpeedUpBattleQueuePB() {}

		private int _queueID;
		[ProtoMember(1, IsRequired = false, Name=@"queueID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int queueID
		{
			get { return _queueID; }
			set { _queueID = value; }
		}
		
		private int _armyID;
		[ProtoMember(2, IsRequired = false, Name=@"armyID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		
		private int _itemID;
		[ProtoMember(3, IsRequired = false, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		
		private int _err;
		[ProtoMember(4, IsRequired = false, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		
		/// <summary>
		/// buy is false by default and is then omitted, so only a true value adds bytes to the
		/// message.
		/// </summary>
		private bool _buy;
		[ProtoMember(5, IsRequired = false, Name=@"buy", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool buy
		{
			get { return _buy; }
			set { _buy = value; }
		}
		
		private int _shopID;
		[ProtoMember(6, IsRequired = false, Name=@"shopID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int shopID
		{
			get { return _shopID; }
			set { _shopID = value; }
		}
		
		/// <summary>
		/// armyData is serialized as a length-prefixed submessage under tag 7 and stays null after
		/// reading when the tag is missing.
		/// </summary>
		private ArmyCellDataPB _armyData;
		[ProtoMember(7, IsRequired = false, Name=@"armyData", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ArmyCellDataPB armyData
		{
			get { return _armyData; }
			set { _armyData = value; }
		}
		/// <summary>
		/// Stores unrecognized tags, for example 8, when reading, and writes them back unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
