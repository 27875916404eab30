/*
 * Describes one army held at a throne for protobuf-net: owner and army identifiers, a city
 * identifier, and two repeated troop lists. The list fields are declared ahead of the scalars, but
 * their tags (3 and 5) place them in the message, so declaration order has no effect on the bytes.
 * Scalars equal to their DefaultValue are skipped, and both lists are filled by appending to the
 * instances created here.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"ThroneArmyDataPB")]
	[global::System.Serializable]
	public class ThroneArmyDataPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Backing lists created once and never reassigned; the getter-only properties hand
		/// protobuf-net these same instances to append into.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleDataPB> _troopList = new global::System.Collections.Generic.List<SingleDataPB>();
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _troopDataList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		private int _playerID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private int _armyID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		/// <summary>
		/// Tag 3 holds one entry per troop item; an object deserialized twice accumulates both sets
		/// of items in this list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name = @"troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> troopList
		{
			get { return _troopList; }
		}

		private ObjectID _cityID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		/// <summary>
		/// Tag 5 uses a different item type from troopList, so the two lists cannot be swapped
		/// without breaking decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name = @"troopDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> troopDataList
		{
			get { return _troopDataList; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
