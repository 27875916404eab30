/*
 * Declares plain message classes that protobuf-net maps property by property onto the protocol
 * buffers wire format, each property tied to the fixed tag number in its ProtoMember attribute.
 * The classes nest. ArmyBattleResult and TroopFormationPB carry lists of TroopDataInfoPB, which in
 * turn carries lists of IntensiveBuffPB, AddPropertyPB and SingleDataPB, and CSFightDarkMonster
 * embeds a DarkMonsterInfoCD. Optional scalars are left off the wire while they equal their
 * DefaultValue. List properties are get-only, so the serializer fills them by adding to the list
 * each instance creates. Each class keeps its own extension store, and no state is shared between
 * instances.
 */
namespace tutorial
{
	/// <summary>
	/// Holds five optional fields under tags 1 to 5. Every int here defaults to zero and a zero
	/// value is not written, so a reader cannot tell a field that was sent as 0 from one that was
	/// never set; both read back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SupportPB")]
	public class SupportPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds an instance through this parameterless constructor before it reads
		/// fields into it, so the field initializers below supply the value of every member the
		/// incoming data does not contain.
		/// </summary>
		public SupportPB() {}
		
		private int _playerID = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint. A playerID of 5 becomes key byte 0x08
		/// (tag 1 &lt;&lt; 3 | wire type 0) followed by 0x05. A negative value such as -1 is
		/// sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private int _armyID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		private int _troopCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"troopCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int troopCount
		{
			get { return _troopCount; }
			set { _troopCount = value; }
		}
		private ObjectID _cityID = default(ObjectID);
		/// <summary>
		/// The tag number, not the property name, identifies this value on the wire. Renaming
		/// cityID leaves the bytes unchanged, but renumbering tag 4 breaks exchange with any peer
		/// that still reads tag 4 as cityID.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ObjectID))]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		private int _err = default(int);
		/// <summary>
		/// An err of 0 matches the DefaultValue and is omitted, so a receiver reading this message
		/// sees 0 both when the sender set it to 0 and when it never touched it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		/// <summary>
		/// Stores fields read from the wire whose tags match no member of this class, so they are
		/// written out again if the same instance is serialized later. It stays null until the
		/// serializer asks for it to be created.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface member that protobuf-net calls. On reading an unknown tag it passes
		/// createIfMissing true, and Extensible.GetExtensionObject creates the store and assigns it
		/// back through the ref argument. With false it can return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Combines scalar outcome values with four repeated lists of nested records. Each list entry
	/// is written as its own length-delimited record, so an empty list adds no bytes at all and
	/// reads back as an empty list, never null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmyBattleResult")]
	public class ArmyBattleResult : global::ProtoBuf.IExtensible
	{
		public ArmyBattleResult() {}
		
		private int _armyID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so callers add to it or clear it instead of
		/// replacing it. When data is merged into an instance that already holds entries, the
		/// entries read are appended after the existing ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _death = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		/// <summary>
		/// Each death entry is written as key byte 0x12 (tag 2 &lt;&lt; 3 | wire type 2), then the
		/// entry's byte length, then its bytes. Three entries repeat that key three times, and
		/// their order on the wire is their order in the list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"death", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> death
		{
			get { return _death; }
		}
  
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _wounded = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		/// <summary>
		/// Uses the same element type and layout as death under tag 3 (key byte 0x1A), so the two
		/// lists can only be told apart by their tag numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"wounded", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> wounded
		{
			get { return _wounded; }
		}
  
		private readonly global::System.Collections.Generic.List<SingleDataPB> _resource = new global::System.Collections.Generic.List<SingleDataPB>();
		/// <summary>
		/// Holds SingleDataPB entries under tag 4, key byte 0x22, each written as a separate
		/// length-delimited record.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> resource
		{
			get { return _resource; }
		}
  
		private int _exp = default(int);
		/// <summary>
		/// Scalars from tag 5 onward are optional ints. Each is written only when non-zero, as its
		/// key byte followed by a varint; exp 300 becomes 0x28 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _hurt = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hurt
		{
			get { return _hurt; }
			set { _hurt = value; }
		}
		private int _result = default(int);
		/// <summary>
		/// result and battleType are raw ints with no range check here. Any int, including a
		/// negative one, is written and read back unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _battleType = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleType
		{
			get { return _battleType; }
			set { _battleType = value; }
		}
		private int _enemyLevel = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"enemyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enemyLevel
		{
			get { return _enemyLevel; }
			set { _enemyLevel = value; }
		}
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _hurtMap = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		/// <summary>
		/// The key still fits in one byte: 10 &lt;&lt; 3 | 2 = 82 (0x52). Tags from 16 upward need
		/// two-byte keys.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, Name=@"hurtMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> hurtMap
		{
			get { return _hurtMap; }
		}
  
		private int _monsterID = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"monsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int monsterID
		{
			get { return _monsterID; }
			set { _monsterID = value; }
		}
		private int _titanLostHp = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"titanLostHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titanLostHp
		{
			get { return _titanLostHp; }
			set { _titanLostHp = value; }
		}
		private int _enemyOrignSvrID = default(int);
		/// <summary>
		/// Tag 13 is the highest this class declares. A field sent with any other undeclared tag is
		/// kept in extensionObject instead of failing the read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"enemyOrignSvrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enemyOrignSvrID
		{
			get { return _enemyOrignSvrID; }
			set { _enemyOrignSvrID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds one property modifier as five int codes, a double amount and a target id. Nothing in
	/// this class checks or interprets the codes; it only carries them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopsPropertyBuffPB")]
	public class TroopsPropertyBuffPB : global::ProtoBuf.IExtensible
	{
		public TroopsPropertyBuffPB() {}
		
		private int _buffType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffType
		{
			get { return _buffType; }
			set { _buffType = value; }
		}
		private int _armyType = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyType
		{
			get { return _armyType; }
			set { _armyType = value; }
		}
		private int _operatorType = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"operatorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int operatorType
		{
			get { return _operatorType; }
			set { _operatorType = value; }
		}
		private int _propertyCate = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"propertyCate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int propertyCate
		{
			get { return _propertyCate; }
			set { _propertyCate = value; }
		}
		private int _target = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int target
		{
			get { return _target; }
			set { _target = value; }
		}
		private double _value = default(double);
		/// <summary>
		/// The double is compared with its DefaultValue of 0.0 before writing, so an amount of
		/// exactly 0 is omitted and reads back as 0. Any other amount, negative ones included, is
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double value
		{
			get { return _value; }
			set { _value = value; }
		}
		private int _tagetID = default(int);
		/// <summary>
		/// tagetID is the name used on the wire, through the Name setting, and in code. Changing
		/// the spelling of the Name string does not alter the binary encoding, which uses only tag
		/// 7.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tagetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tagetID
		{
			get { return _tagetID; }
			set { _tagetID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
			
	/// <summary>
	/// Describes one troop entry with scalar levels and counts, a nested hero id and three lists.
	/// It is the element type of death, wounded and hurtMap above and of
	/// TroopFormationPB.memberList below, so any change to its tags changes all four.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopDataInfoPB")]
	public class TroopDataInfoPB : global::ProtoBuf.IExtensible
	{
		public TroopDataInfoPB() {}
		
		private int _troopID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"troopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int troopID
		{
			get { return _troopID; }
			set { _troopID = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private int _intensiveLv = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"intensiveLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intensiveLv
		{
			get { return _intensiveLv; }
			set { _intensiveLv = value; }
		}
		private readonly global::System.Collections.Generic.List<IntensiveBuffPB> _intensiveBuff = new global::System.Collections.Generic.List<IntensiveBuffPB>();
		/// <summary>
		/// Entries are IntensiveBuffPB records under tag 5. As with every list here, merging into a
		/// reused instance appends, so clear the list first when an instance is refilled.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"intensiveBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<IntensiveBuffPB> intensiveBuff
		{
			get { return _intensiveBuff; }
		}
  
		private int _intensiveExp = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"intensiveExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intensiveExp
		{
			get { return _intensiveExp; }
			set { _intensiveExp = value; }
		}
		private int _intensivePower = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"intensivePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intensivePower
		{
			get { return _intensivePower; }
			set { _intensivePower = value; }
		}
		private int _starLv = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"starLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starLv
		{
			get { return _starLv; }
			set { _starLv = value; }
		}
		private ObjectID _heroID = default(ObjectID);
		/// <summary>
		/// heroID shares the ObjectID type with SupportPB.cityID and ArmySaveConfigPB.heroID, so
		/// the three use the same nested encoding under their own tags (9, 4 and 2).
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ObjectID))]
		public ObjectID heroID
		{
			get { return _heroID; }
			set { _heroID = value; }
		}
		private int _heroLv = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"heroLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLv
		{
			get { return _heroLv; }
			set { _heroLv = value; }
		}
		private readonly global::System.Collections.Generic.List<AddPropertyPB> _buffList = new global::System.Collections.Generic.List<AddPropertyPB>();
		/// <summary>
		/// buffList and skillList sit under tags 11 and 13, with isMainForce at tag 12 between
		/// them. Readers match by tag, so the order of properties in this class does not affect
		/// decoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name=@"buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AddPropertyPB> buffList
		{
			get { return _buffList; }
		}
  
		/// <summary>
		/// Convert.ToBoolean(0) gives false, which matches DefaultValue(default(bool)). A false
		/// flag is therefore not written, and only true adds the two bytes 0x60 0x01 (tag 12,
		/// varint 1).
		/// </summary>
		private bool _isMainForce = System.Convert.ToBoolean(0);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isMainForce", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isMainForce
		{
			get { return _isMainForce; }
			set { _isMainForce = value; }
		}
		private readonly global::System.Collections.Generic.List<SingleDataPB> _skillList = new global::System.Collections.Generic.List<SingleDataPB>();
		[global::ProtoBuf.ProtoMember(13, Name=@"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> skillList
		{
			get { return _skillList; }
		}
  
		private int _heroLayer = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"heroLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLayer
		{
			get { return _heroLayer; }
			set { _heroLayer = value; }
		}
		private int _heroStar = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"heroStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroStar
		{
			get { return _heroStar; }
			set { _heroStar = value; }
		}
		private int _index = default(int);
		/// <summary>
		/// Tag 16 needs a two-byte key: 16 &lt;&lt; 3 | 0 = 128, written as the varint 0x80 0x01.
		/// Index therefore costs one byte more than a field under tags 1 to 15.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// Each class owns a separate extension field, so unknown data kept on one TroopDataInfoPB
		/// is not seen by the message that contains it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pairs an int buildID with a bool state. Both defaults match their DefaultValue, so an entry
	/// with id 0 and state false writes zero bytes but still counts as one element when it sits in
	/// a list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildStatePB")]
	public class BuildStatePB : global::ProtoBuf.IExtensible
	{
		public BuildStatePB() {}
		
		private int _buildID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buildID
		{
			get { return _buildID; }
			set { _buildID = value; }
		}
		private bool _state = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool state
		{
			get { return _state; }
			set { _state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Holds one saved slot: an index, a hero id and a list of SingleDataPB entries under tag 3,
	/// key byte 0x1A.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmySaveConfigPB")]
	public class ArmySaveConfigPB : global::ProtoBuf.IExtensible
	{
		public ArmySaveConfigPB() {}
		
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private ObjectID _heroID = default(ObjectID);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ObjectID))]
		public ObjectID heroID
		{
			get { return _heroID; }
			set { _heroID = value; }
		}
		private readonly global::System.Collections.Generic.List<SingleDataPB> _army = new global::System.Collections.Generic.List<SingleDataPB>();
		/// <summary>
		/// The army list has no setter. A saved slot's entries are built by adding to this list on
		/// a fresh or cleared instance.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"army", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> army
		{
			get { return _army; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
			
	/// <summary>
	/// Returns a list of TroopDataInfoPB members next to an err code. The two are independent
	/// fields, so one message can carry both members and a non-zero err.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopFormationPB")]
	public class TroopFormationPB : global::ProtoBuf.IExtensible
	{
		public TroopFormationPB() {}
		
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _memberList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		/// <summary>
		/// Each member is a full TroopDataInfoPB record, written under key byte 0x0A (tag 1, wire
		/// type 2).
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"memberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> memberList
		{
			get { return _memberList; }
		}
  
		private int _err = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Bundles one fight's inputs: a list of attacking hero entries, a single DarkMonsterInfoCD, a
	/// RequestBattlePB, the attacker's player id, a report id and buff entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightDarkMonster")]
	public class CSFightDarkMonster : global::ProtoBuf.IExtensible
	{
		public CSFightDarkMonster() {}
		
		private readonly global::System.Collections.Generic.List<HeroPropertyCD> _AtkHeroInfoList = new global::System.Collections.Generic.List<HeroPropertyCD>();
		[global::ProtoBuf.ProtoMember(1, Name=@"AtkHeroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroPropertyCD> AtkHeroInfoList
		{
			get { return _AtkHeroInfoList; }
		}
  
		/// <summary>
		/// DarkMonsterInfoCD is a class, so this starts as null and a null member is not written.
		/// Assign an instance before setting its fields through this property.
		/// </summary>
		private DarkMonsterInfoCD _DarkMonsterInfo = default(DarkMonsterInfoCD);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DarkMonsterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(DarkMonsterInfoCD))]
		public DarkMonsterInfoCD DarkMonsterInfo
		{
			get { return _DarkMonsterInfo; }
			set { _DarkMonsterInfo = value; }
		}
		private RequestBattlePB _RequestPB = default(RequestBattlePB);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RequestPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RequestBattlePB))]
		public RequestBattlePB RequestPB
		{
			get { return _RequestPB; }
			set { _RequestPB = value; }
		}
		private int _AtkPLayerID = default(int);
		/// <summary>
		/// This has the same name and type as CSFightLegion.AtkPLayerID but uses tag 4 there versus
		/// tag 15. The two messages' bytes cannot be read as each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AtkPLayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int AtkPLayerID
		{
			get { return _AtkPLayerID; }
			set { _AtkPLayerID = value; }
		}
		private int _BattleReportID = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BattleReportID
		{
			get { return _BattleReportID; }
			set { _BattleReportID = value; }
		}
		private readonly global::System.Collections.Generic.List<BufferInfoCDBattle> _BufferInfoCDBattleList = new global::System.Collections.Generic.List<BufferInfoCDBattle>();
		/// <summary>
		/// Buff entries sit under tag 6 here but tag 9 in CSFightLegion, even though the element
		/// type is the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"BufferInfoCDBattleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufferInfoCDBattle> BufferInfoCDBattleList
		{
			get { return _BufferInfoCDBattleList; }
		}
  
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries an id and an HP value. Both are zero-default ints, so an entry with HP 0 writes only
	/// its id, and one with both at 0 writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DarkMonsterInfoCD")]
	public class DarkMonsterInfoCD : global::ProtoBuf.IExtensible
	{
		public DarkMonsterInfoCD() {}
		
		private int _DarkMonsterID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"DarkMonsterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int DarkMonsterID
		{
			get { return _DarkMonsterID; }
			set { _DarkMonsterID = value; }
		}
		private int _DarkMonsterHP = default(int);
		/// <summary>
		/// A negative HP is still written, but as a ten-byte varint, because TwosComplement does
		/// not use zigzag encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DarkMonsterHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int DarkMonsterHP
		{
			get { return _DarkMonsterHP; }
			set { _DarkMonsterHP = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Describes both sides of a fight: names, troop lists, hero lists and buff lists kept in
	/// parallel attacker and defender fields, per-side player id lists, a defender city record, the
	/// attacker's id and a report id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightLegion")]
	public class CSFightLegion : global::ProtoBuf.IExtensible
	{
		public CSFightLegion() {}
		
		/// <summary>
		/// The name starts non-null, so it can be read before any set without a null check. A value
		/// equal to the DefaultValue is not written.
		/// </summary>
		private string _AtkplayerName = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AtkplayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string AtkplayerName
		{
			get { return _AtkplayerName; }
			set { _AtkplayerName = value; }
		}
		private string _DefplayerName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DefplayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string DefplayerName
		{
			get { return _DefplayerName; }
			set { _DefplayerName = value; }
		}
		private readonly global::System.Collections.Generic.List<TroopInfoCDBattle> _AtkTroopInfoList = new global::System.Collections.Generic.List<TroopInfoCDBattle>();
		/// <summary>
		/// Attacker and defender troop lists use tags 3 and 5, and the hero lists use 4 and 6.
		/// Swapping those numbers on one side would silently move units to the other side.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"AtkTroopInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopInfoCDBattle> AtkTroopInfoList
		{
			get { return _AtkTroopInfoList; }
		}
  
		private readonly global::System.Collections.Generic.List<HeroInfoCDBattle> _AtkHeroInfoList = new global::System.Collections.Generic.List<HeroInfoCDBattle>();
		[global::ProtoBuf.ProtoMember(4, Name=@"AtkHeroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfoCDBattle> AtkHeroInfoList
		{
			get { return _AtkHeroInfoList; }
		}
  
		private readonly global::System.Collections.Generic.List<TroopInfoCDBattle> _DefTroopInfoList = new global::System.Collections.Generic.List<TroopInfoCDBattle>();
		[global::ProtoBuf.ProtoMember(5, Name=@"DefTroopInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopInfoCDBattle> DefTroopInfoList
		{
			get { return _DefTroopInfoList; }
		}
  
		private readonly global::System.Collections.Generic.List<HeroInfoCDBattle> _DefHeroInfoList = new global::System.Collections.Generic.List<HeroInfoCDBattle>();
		[global::ProtoBuf.ProtoMember(6, Name=@"DefHeroInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfoCDBattle> DefHeroInfoList
		{
			get { return _DefHeroInfoList; }
		}
  
		private int _BattleType = default(int);
		/// <summary>
		/// BattleType is also a raw int, written only when non-zero. Other classes here name the
		/// same idea battleType under different tags.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"BattleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BattleType
		{
			get { return _BattleType; }
			set { _BattleType = value; }
		}
		private RequestBattlePB _RequestPB = default(RequestBattlePB);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"RequestPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(RequestBattlePB))]
		public RequestBattlePB RequestPB
		{
			get { return _RequestPB; }
			set { _RequestPB = value; }
		}
		private readonly global::System.Collections.Generic.List<BufferInfoCDBattle> _BufferInfoCDBattleList = new global::System.Collections.Generic.List<BufferInfoCDBattle>();
		[global::ProtoBuf.ProtoMember(9, Name=@"BufferInfoCDBattleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufferInfoCDBattle> BufferInfoCDBattleList
		{
			get { return _BufferInfoCDBattleList; }
		}
  
		private readonly global::System.Collections.Generic.List<BufferInfoCDBattle> _BufferInfoCDBattleListDef = new global::System.Collections.Generic.List<BufferInfoCDBattle>();
		[global::ProtoBuf.ProtoMember(10, Name=@"BufferInfoCDBattleListDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BufferInfoCDBattle> BufferInfoCDBattleListDef
		{
			get { return _BufferInfoCDBattleListDef; }
		}
  
		private int _IsMorePlayer = default(int);
		/// <summary>
		/// IsMorePlayer is held as an int, not a bool. Any non-zero value is written as a varint,
		/// and zero is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"IsMorePlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int IsMorePlayer
		{
			get { return _IsMorePlayer; }
			set { _IsMorePlayer = value; }
		}
		private readonly global::System.Collections.Generic.List<int> _PlayerIdsAtk = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Ids are not packed, since IsPacked is not set, so each id gets its own key. The list [7,
		/// 9] is written as 0x60 0x07 0x60 0x09 under tag 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, Name=@"PlayerIdsAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> PlayerIdsAtk
		{
			get { return _PlayerIdsAtk; }
		}
  
		private readonly global::System.Collections.Generic.List<int> _PlayerIdsDef = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// PlayerIdsDef uses key byte 0x68 (13 &lt;&lt; 3) before each id. An empty list writes
		/// nothing and reads back empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, Name=@"PlayerIdsDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> PlayerIdsDef
		{
			get { return _PlayerIdsDef; }
		}
  
		private CityInfoCDBattle _CityInfoDef = default(CityInfoCDBattle);
		/// <summary>
		/// CityInfoDef holds a single nested record for the defending side, with no attacker
		/// counterpart. Whether it is written depends on whether it still equals
		/// default(CityInfoCDBattle).
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"CityInfoDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(CityInfoCDBattle))]
		public CityInfoCDBattle CityInfoDef
		{
			get { return _CityInfoDef; }
			set { _CityInfoDef = value; }
		}
		private int _AtkPLayerID = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"AtkPLayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int AtkPLayerID
		{
			get { return _AtkPLayerID; }
			set { _AtkPLayerID = value; }
		}
		private int _BattleReportID = default(int);
		/// <summary>
		/// Tag 16 crosses into two-byte keys, written as 0x80 0x01. The same applies to
		/// TroopDataInfoPB.index.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BattleReportID
		{
			get { return _BattleReportID; }
			set { _BattleReportID = value; }
		}
		/// <summary>
		/// Like every class here, this one keeps unknown tags in its own store so they can be
		/// written back out on re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
