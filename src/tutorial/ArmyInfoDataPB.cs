/*
 * Protobuf-net message holding two ints and a nested ObjectID under tags 1 to 3. None is required
 * and each declares its default, so an int of 0 or a null cityID is not written, and reading a
 * stream without it leaves that default in place.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"ArmyInfoDataPB")]
	public class ArmyInfoDataPB : IExtensible
	{
		public ArmyInfoDataPB() {}
		
		private int _armyID;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative value such as -1 costs ten bytes on
		/// the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"armyID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}

		private int _playerID;
		[ProtoMember(2, IsRequired = false, Name=@"playerID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		
		private ObjectID _cityID;
		[ProtoMember(3, IsRequired = false, Name=@"cityID", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
