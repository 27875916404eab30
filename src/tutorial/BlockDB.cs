/*
 * Holds the state of one map block as a protobuf-net message with 26 optional members on tags 1 to
 * 26: position, owner, army and troop data, city, timing, turret, fortress and resource details,
 * and links to other blocks. Scalar members are skipped when they equal their DefaultValue, and on
 * reading an absent tag leaves the field initializer untouched, so the initializer and the
 * DefaultValue must stay equal for a value to survive a round trip. The three list members have no
 * setter: protobuf-net adds decoded items to the list the object already owns. Tags the contract
 * does not declare are held in the extension object and written back out.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"BlockDB")]
	[global::System.Serializable]
	public class BlockDB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Filled lazily through GetExtensionObject; keeps unknown tags from a newer sender so they
		/// are written back when this block is re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		private int _index;
		/// <summary>
		/// Ints use TwosComplement varints: small non-negative numbers take one or two bytes, and
		/// any negative value takes ten because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private int _cate;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"cate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cate
		{
			get { return _cate; }
			set { _cate = value; }
		}
		private PosStruct _point;
		/// <summary>
		/// Nested position message; null by default, not written while null, and still null after
		/// reading a message that lacks tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PosStruct point
		{
			get { return _point; }
			set { _point = value; }
		}
		private int _playerID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private ArmyInfoDataPB _armyData;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"armyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ArmyInfoDataPB armyData
		{
			get { return _armyData; }
			set { _armyData = value; }
		}
		private int _lastResource;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lastResource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lastResource
		{
			get { return _lastResource; }
			set { _lastResource = value; }
		}
		private int _blockID;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"blockID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int blockID
		{
			get { return _blockID; }
			set { _blockID = value; }
		}
		/// <summary>
		/// Read-only field with a getter-only property, so protobuf-net appends each decoded item
		/// to this existing list; an empty list writes nothing, and deserializing into an object
		/// that already has entries adds to them rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleDataPB> _troop = new global::System.Collections.Generic.List<SingleDataPB>();
		/// <summary>
		/// No IsRequired or DefaultValue here: repeated members are written one entry per item, and
		/// a list has no single default to skip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name = @"troop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> troop
		{
			get { return _troop; }
		}

		private ObjectID _cityID;
		/// <summary>
		/// Nested identifier message; null by default and only written when set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		private bool _monsterAtk;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"monsterAtk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool monsterAtk
		{
			get { return _monsterAtk; }
			set { _monsterAtk = value; }
		}
		private TimeInfoPB _timeInfo;
		/// <summary>
		/// Null until a message with tag 11 is read or code assigns it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"timeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB timeInfo
		{
			get { return _timeInfo; }
			set { _timeInfo = value; }
		}
		/// <summary>
		/// Same append-on-read rule as troop, but the items are a different message type and use
		/// tag 12.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _monsterTroopList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		[global::ProtoBuf.ProtoMember(12, Name = @"monsterTroopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> monsterTroopList
		{
			get { return _monsterTroopList; }
		}

		private int _fortressID;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"fortressID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fortressID
		{
			get { return _fortressID; }
			set { _fortressID = value; }
		}
		private int _turretID;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"turretID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int turretID
		{
			get { return _turretID; }
			set { _turretID = value; }
		}
		private int _turretLV;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"turretLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int turretLV
		{
			get { return _turretLV; }
			set { _turretLV = value; }
		}
		private int _turretOwner;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"turretOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int turretOwner
		{
			get { return _turretOwner; }
			set { _turretOwner = value; }
		}
		private int _superResourceID;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"superResourceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int superResourceID
		{
			get { return _superResourceID; }
			set { _superResourceID = value; }
		}
		private int _superResourceLV;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"superResourceLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int superResourceLV
		{
			get { return _superResourceLV; }
			set { _superResourceLV = value; }
		}
		private int _superResourceOwner;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"superResourceOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int superResourceOwner
		{
			get { return _superResourceOwner; }
			set { _superResourceOwner = value; }
		}
		private int _superResourceCate;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"superResourceCate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int superResourceCate
		{
			get { return _superResourceCate; }
			set { _superResourceCate = value; }
		}
		private int _BlockOrd;
		/// <summary>
		/// The wire name keeps the capital letter as written; the tag 21 is still what decoding
		/// matches on.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"BlockOrd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BlockOrd
		{
			get { return _BlockOrd; }
			set { _BlockOrd = value; }
		}
		/// <summary>
		/// Each item carries its own index and position; protobuf-net appends them in the order
		/// they appear in the bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OtherBlockListPB> _otherBlockList = new global::System.Collections.Generic.List<OtherBlockListPB>();
		[global::ProtoBuf.ProtoMember(22, Name = @"otherBlockList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OtherBlockListPB> otherBlockList
		{
			get { return _otherBlockList; }
		}

		private int _fortressLV;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"fortressLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fortressLV
		{
			get { return _fortressLV; }
			set { _fortressLV = value; }
		}
		private int _fortressOwner;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"fortressOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fortressOwner
		{
			get { return _fortressOwner; }
			set { _fortressOwner = value; }
		}
		/// <summary>
		/// Initializer and DefaultValue are both 100. Tracing a round trip: a value of 100 is
		/// skipped when writing, and reading finds no tag 25, so the field keeps its initializer of
		/// 100. If the initializer were 0 instead, that 100 would come back as 0; any other value,
		/// such as 40, is written and read normally.
		/// </summary>
		private int _DarkMonsterHP = 100;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"DarkMonsterHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(100)]
		public int DarkMonsterHP
		{
			get { return _DarkMonsterHP; }
			set { _DarkMonsterHP = value; }
		}
		private int _beingBeaten;
		/// <summary>
		/// An int rather than a bool, encoded as a varint and omitted when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"beingBeaten", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int beingBeaten
		{
			get { return _beingBeaten; }
			set { _beingBeaten = value; }
		}
		/// <summary>
		/// Delegates to protobuf-net, which creates the extension store on first request when
		/// createIfMissing is true and otherwise returns whatever is already stored, possibly null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
