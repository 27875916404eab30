/*
 * Defines protobuf-net message contracts for armies, troops and battle declarations, and holds no
 * logic beyond field storage. The serializer finds each property through its ProtoMember attribute
 * and uses the tag number, not the property name, to write and read it. ArmyInfoListPB wraps a
 * list of ArmyInfoPB. Each ArmyInfoPB nests lists of TroopCenterDataPB, TroopBuffPB and
 * ArmyDataPB, plus one optional ArmyBuffPB. ArmyPB and DeclareBattlePB are standalone messages
 * that share several field names but number them differently. Every class keeps an extension slot
 * so that fields it does not declare survive a read-then-write round trip.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace tutorial {
    /// <summary>
    /// ArmyPB has fifteen tagged members, numbered 1 to 15, so each field key fits in one byte: tag
    /// 15 with varint wire type 0 gives (15 &lt;&lt; 3) | 0 = 120, which is below 128. The
    /// Serializable attribute also allows .NET runtime serialization, and that path works on the
    /// private backing fields rather than on the tags.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ArmyPB")]
    public class ArmyPB : IExtensible
    {
        /// <summary>
        /// Every scalar backing field starts at the CLR default, so a message read from bytes that
        /// lack the tag keeps 0, false or null here.
        /// </summary>
        private int _err;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. A small positive value such as 300
        /// takes two bytes, but any negative value is sign-extended to 64 bits and takes ten bytes.
        /// Because IsRequired is false and the DefaultValue is 0, protobuf-net skips this member
        /// entirely when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"err", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int err
        {
            get { return _err; }
            set { _err = value; }
        }

        /// <summary>
        /// The list is readonly and its property has no setter, so protobuf-net adds decoded items
        /// to this same instance. Merging bytes into an existing object appends to the current
        /// items instead of replacing them. Callers must Clear it themselves if they reuse a
        /// message.
        /// </summary>
        private readonly List<tutorial.TroopDataInfoPB> _troopList = new List<tutorial.TroopDataInfoPB>();
        /// <summary>
        /// A repeated field with no IsPacked setting is written as one tagged entry per item. An
        /// empty list writes nothing at all, so empty and absent read back the same way.
        /// </summary>
        [ProtoMember(2, Name = @"troopList", DataFormat = DataFormat.Default)]
        public List<tutorial.TroopDataInfoPB> troopList
        {
            get { return _troopList; }
        }

        /// <summary>
        /// This reference field is null until a value is assigned or decoded. A null member is not
        /// written, and readers must check for null before using it.
        /// </summary>
        private PosStruct _targetPos;
        [ProtoMember(3, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PosStruct targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }

        private int _cate;
        [ProtoMember(4, IsRequired = false, Name = @"cate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cate
        {
            get { return _cate; }
            set { _cate = value; }
        }

        private int _playerID;
        [ProtoMember(5, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        /// <summary>
        /// The ObjectID members here and in the other classes are written as nested messages under
        /// their own tag, and each one is null when the tag is absent.
        /// </summary>
        private ObjectID _cityID;
        [ProtoMember(6, IsRequired = false, Name = @"cityID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }

        /// <summary>
        /// This list follows the same append-on-read rule as troopList. Its items are written under
        /// tag 7, one entry per element.
        /// </summary>
        private readonly List<SingleDataPB> _resource = new List<SingleDataPB>();
        [ProtoMember(7, Name = @"resource", DataFormat = DataFormat.Default)]
        public List<SingleDataPB> resource
        {
            get { return _resource; }
        }

        private int _declareID;
        [ProtoMember(8, IsRequired = false, Name = @"declareID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int declareID
        {
            get { return _declareID; }
            set { _declareID = value; }
        }

        private ObjectID _titanID;
        [ProtoMember(9, IsRequired = false, Name = @"titanID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID titanID
        {
            get { return _titanID; }
            set { _titanID = value; }
        }

        private int _chapterID;
        [ProtoMember(10, IsRequired = false, Name = @"chapterID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int chapterID
        {
            get { return _chapterID; }
            set { _chapterID = value; }
        }

        private int _zoneID;
        [ProtoMember(11, IsRequired = false, Name = @"zoneID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int zoneID
        {
            get { return _zoneID; }
            set { _zoneID = value; }
        }

        /// <summary>
        /// A bool is written as a varint of 0 or 1. With DefaultValue false, only true ever reaches
        /// the wire, so a reader cannot tell an explicit false from a missing field.
        /// </summary>
        private bool _isSweep;
        [ProtoMember(12, IsRequired = false, Name = @"isSweep", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isSweep
        {
            get { return _isSweep; }
            set { _isSweep = value; }
        }

        private int _monsterID;
        [ProtoMember(13, IsRequired = false, Name = @"monsterID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int monsterID
        {
            get { return _monsterID; }
            set { _monsterID = value; }
        }

        private int _blockCate;
        [ProtoMember(14, IsRequired = false, Name = @"blockCate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int blockCate
        {
            get { return _blockCate; }
            set { _blockCate = value; }
        }

        /// <summary>
        /// Tag 15 is the highest tag that still gets a one-byte key. Any tag added after it,
        /// starting at 16, needs a two-byte key.
        /// </summary>
        private int _blockID;
        [ProtoMember(15, IsRequired = false, Name = @"blockID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int blockID
        {
            get { return _blockID; }
            set { _blockID = value; }
        }

        /// <summary>
        /// Storage for unknown fields starts as null. Extensible.GetExtensionObject creates it only
        /// when createIfMissing is true, which the serializer requests when it meets a tag this
        /// class does not declare. Those bytes are kept and written back out on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The method is implemented explicitly, so it is reachable only through an IExtensible
        /// reference and not as a public member of the class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// DeclareBattlePB reuses names that also appear in ArmyPB, such as err, cate, playerID and
    /// blockID, but under different tag numbers. For example err is tag 11 here and tag 1 in
    /// ArmyPB. Bytes written from one class and read as the other would therefore land in the wrong
    /// fields.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"DeclareBattlePB")]
    public class DeclareBattlePB : IExtensible
    {
        /// <summary>
        /// troopList takes tag 1 here, where ArmyPB gives it tag 2. As in ArmyPB, items are
        /// appended into the existing list during deserialization.
        /// </summary>
        private readonly List<tutorial.TroopDataInfoPB> _troopList = new List<tutorial.TroopDataInfoPB>();
        [ProtoMember(1, Name = @"troopList", DataFormat = DataFormat.Default)]
        public List<tutorial.TroopDataInfoPB> troopList
        {
            get { return _troopList; }
        }

        /// <summary>
        /// atkPos and defPos are separate nested messages under tags 2 and 3. Either one may be
        /// null on its own when its tag was absent.
        /// </summary>
        private PosStruct _atkPos;
        [ProtoMember(2, IsRequired = false, Name = @"atkPos", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PosStruct atkPos
        {
            get { return _atkPos; }
            set { _atkPos = value; }
        }

        private PosStruct _defPos;
        [ProtoMember(3, IsRequired = false, Name = @"defPos", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PosStruct defPos
        {
            get { return _defPos; }
            set { _defPos = value; }
        }

        /// <summary>
        /// time is a signed varint like the other ints, so it follows the same rule: 0 is omitted
        /// and negative values cost ten bytes.
        /// </summary>
        private int _time;
        [ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        private int _armyID;
        [ProtoMember(5, IsRequired = false, Name = @"armyID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }

        private int _declareID;
        [ProtoMember(6, IsRequired = false, Name = @"declareID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int declareID
        {
            get { return _declareID; }
            set { _declareID = value; }
        }

        private int _blockCate;
        [ProtoMember(7, IsRequired = false, Name = @"blockCate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int blockCate
        {
            get { return _blockCate; }
            set { _blockCate = value; }
        }

        private int _playerID;
        [ProtoMember(8, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        private int _blockID;
        [ProtoMember(9, IsRequired = false, Name = @"blockID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int blockID
        {
            get { return _blockID; }
            set { _blockID = value; }
        }

        private ObjectID _cityID;
        [ProtoMember(10, IsRequired = false, Name = @"cityID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }

        /// <summary>
        /// The same err value as ArmyPB's tag 1 is numbered 11 in this message. Its key is (11
        /// &lt;&lt; 3) | 0 = 88, which still fits in one byte.
        /// </summary>
        private int _err;
        [ProtoMember(11, IsRequired = false, Name = @"err", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int err
        {
            get { return _err; }
            set { _err = value; }
        }

        private ObjectID _atkCityID;
        [ProtoMember(12, IsRequired = false, Name = @"atkCityID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID atkCityID
        {
            get { return _atkCityID; }
            set { _atkCityID = value; }
        }

        private int _capacity;
        [ProtoMember(13, IsRequired = false, Name = @"capacity", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }

        private int _troopCount;
        [ProtoMember(14, IsRequired = false, Name = @"troopCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int troopCount
        {
            get { return _troopCount; }
            set { _troopCount = value; }
        }

        private ObjectID _titanID;
        [ProtoMember(15, IsRequired = false, Name = @"titanID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID titanID
        {
            get { return _titanID; }
            set { _titanID = value; }
        }

        /// <summary>
        /// cate is tag 16, so its key is (16 &lt;&lt; 3) | 0 = 128. That value does not fit in
        /// seven bits and is written as two bytes. The same applies to queueID at tag 17.
        /// </summary>
        private int _cate;
        [ProtoMember(16, IsRequired = false, Name = @"cate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cate
        {
            get { return _cate; }
            set { _cate = value; }
        }

        private int _queueID;
        [ProtoMember(17, IsRequired = false, Name = @"queueID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int queueID
        {
            get { return _queueID; }
            set { _queueID = value; }
        }

        /// <summary>
        /// Same lazy unknown-field storage as in ArmyPB. It keeps this message's undeclared tags
        /// across a read-then-write round trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ArmyInfoListPB is only an envelope around one repeated field. Its bytes are a sequence of
    /// tag-1 entries, each holding one length-prefixed ArmyInfoPB.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ArmyInfoListPB")]
    public class ArmyInfoListPB : IExtensible
    {
        /// <summary>
        /// This armyList holds ArmyInfoPB items. The armyList inside ArmyInfoPB holds ArmyDataPB
        /// items instead, so the two share a name but not an element type.
        /// </summary>
        private readonly List<tutorial.ArmyInfoPB> _armyList = new List<tutorial.ArmyInfoPB>();
        [ProtoMember(1, Name = @"armyList", DataFormat = DataFormat.Default)]
        public List<tutorial.ArmyInfoPB> armyList
        {
            get { return _armyList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ArmyInfoPB is the largest contract, with 26 tags. It combines scalar fields, nested single
    /// messages such as armybuffData and the position members, and several repeated fields of
    /// nested messages.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ArmyInfoPB")]
    public class ArmyInfoPB : IExtensible
    {
        private int _armyID;
        [ProtoMember(1, IsRequired = false, Name = @"armyID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }

        /// <summary>
        /// Each TroopCenterDataPB item is written as its own length-prefixed entry under tag 2.
        /// Decoded items are appended into this readonly list.
        /// </summary>
        private readonly List<TroopCenterDataPB> _troopData = new List<TroopCenterDataPB>();
        [ProtoMember(2, Name = @"troopData", DataFormat = DataFormat.Default)]
        public List<TroopCenterDataPB> troopData
        {
            get { return _troopData; }
        }

        /// <summary>
        /// Each TroopBuffPB entry carries its own TroopID, so several buff records can sit side by
        /// side in this list.
        /// </summary>
        private readonly List<TroopBuffPB> _troopBuffData = new List<TroopBuffPB>();
        [ProtoMember(3, Name = @"troopBuffData", DataFormat = DataFormat.Default)]
        public List<TroopBuffPB> troopBuffData
        {
            get { return _troopBuffData; }
        }

        private readonly List<SingleDataPB> _resourceData = new List<SingleDataPB>();
        [ProtoMember(4, Name = @"resourceData", DataFormat = DataFormat.Default)]
        public List<SingleDataPB> resourceData
        {
            get { return _resourceData; }
        }

        /// <summary>
        /// Unlike the lists, the nested buff block is a settable reference that stays null when tag
        /// 5 is absent. Code reading gatheringSpeed or the other rates must check it for null
        /// first.
        /// </summary>
        private ArmyBuffPB _armybuffData;
        [ProtoMember(5, IsRequired = false, Name = @"armybuffData", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ArmyBuffPB armybuffData
        {
            get { return _armybuffData; }
            set { _armybuffData = value; }
        }

        private int _playerID;
        [ProtoMember(6, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        private ObjectID _heroID;
        [ProtoMember(7, IsRequired = false, Name = @"heroID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID heroID
        {
            get { return _heroID; }
            set { _heroID = value; }
        }

        private ObjectID _cityID;
        [ProtoMember(8, IsRequired = false, Name = @"cityID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }

        /// <summary>
        /// Each item is an ArmyDataPB, which holds only an armyID and a playerID under tags 1 and
        /// 2.
        /// </summary>
        private readonly List<ArmyDataPB> _armyList = new List<ArmyDataPB>();
        [ProtoMember(9, Name = @"armyList", DataFormat = DataFormat.Default)]
        public List<ArmyDataPB> armyList
        {
            get { return _armyList; }
        }

        private int _maxLoadBuff;
        [ProtoMember(10, IsRequired = false, Name = @"maxLoadBuff", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int maxLoadBuff
        {
            get { return _maxLoadBuff; }
            set { _maxLoadBuff = value; }
        }

        private PosStruct _startPos;
        [ProtoMember(11, IsRequired = false, Name = @"startPos", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PosStruct startPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }

        private PosStruct _targetPos;
        [ProtoMember(12, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PosStruct targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }

        private int _battleQueueCate;
        [ProtoMember(13, IsRequired = false, Name = @"battleQueueCate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battleQueueCate
        {
            get { return _battleQueueCate; }
            set { _battleQueueCate = value; }
        }

        private int _armyState;
        [ProtoMember(14, IsRequired = false, Name = @"armyState", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int armyState
        {
            get { return _armyState; }
            set { _armyState = value; }
        }

        private int _heroLV;
        [ProtoMember(15, IsRequired = false, Name = @"heroLV", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int heroLV
        {
            get { return _heroLV; }
            set { _heroLV = value; }
        }

        /// <summary>
        /// tax is a float, and FixedSize writes it as exactly four bytes after a key of (16
        /// &lt;&lt; 3) | 5 = 133, which itself takes two bytes. Because the DefaultValue is 0.0f, a
        /// tax of zero is not written.
        /// </summary>
        private float _tax;
        [ProtoMember(16, IsRequired = false, Name = @"tax", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        private ObjectID _titanID;
        [ProtoMember(17, IsRequired = false, Name = @"titanID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID titanID
        {
            get { return _titanID; }
            set { _titanID = value; }
        }

        /// <summary>
        /// titanLv and titanHp are plain ints like the other scalars, so each is omitted when it is
        /// 0 and costs ten bytes when negative.
        /// </summary>
        private int _titanLv;
        [ProtoMember(18, IsRequired = false, Name = @"titanLv", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int titanLv
        {
            get { return _titanLv; }
            set { _titanLv = value; }
        }

        private int _titanHp;
        [ProtoMember(19, IsRequired = false, Name = @"titanHp", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int titanHp
        {
            get { return _titanHp; }
            set { _titanHp = value; }
        }

        /// <summary>
        /// Tags 20 to 22 are three independent repeated fields. Each keeps its own readonly list
        /// and append-on-read behavior, and an empty one writes no bytes.
        /// </summary>
        private readonly List<TroopsPropertyBuffPB> _troopsPropertyBuff = new List<TroopsPropertyBuffPB>();
        [ProtoMember(20, Name = @"troopsPropertyBuff", DataFormat = DataFormat.Default)]
        public List<TroopsPropertyBuffPB> troopsPropertyBuff
        {
            get { return _troopsPropertyBuff; }
        }

        private readonly List<AddPropertyPB> _buffList = new List<AddPropertyPB>();
        [ProtoMember(21, Name = @"buffList", DataFormat = DataFormat.Default)]
        public List<AddPropertyPB> buffList
        {
            get { return _buffList; }
        }

        private readonly List<SkillBattleDataPB> _skillList = new List<SkillBattleDataPB>();
        [ProtoMember(22, Name = @"skillList", DataFormat = DataFormat.Default)]
        public List<SkillBattleDataPB> skillList
        {
            get { return _skillList; }
        }

        private int _expeditionMax;
        [ProtoMember(23, IsRequired = false, Name = @"expeditionMax", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int expeditionMax
        {
            get { return _expeditionMax; }
            set { _expeditionMax = value; }
        }

        private int _suzerainLv;
        [ProtoMember(24, IsRequired = false, Name = @"suzerainLv", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int suzerainLv
        {
            get { return _suzerainLv; }
            set { _suzerainLv = value; }
        }

        private int _targetPlayerID;
        [ProtoMember(25, IsRequired = false, Name = @"targetPlayerID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int targetPlayerID
        {
            get { return _targetPlayerID; }
            set { _targetPlayerID = value; }
        }

        /// <summary>
        /// targetCityID is the last tag, 26, and defaults to null. Any new member must take an
        /// unused number so that existing bytes still decode into the right fields.
        /// </summary>
        private ObjectID _targetCityID;
        [ProtoMember(26, IsRequired = false, Name = @"targetCityID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public ObjectID targetCityID
        {
            get { return _targetCityID; }
            set { _targetCityID = value; }
        }

        /// <summary>
        /// Same lazy unknown-field storage as in the other contracts, so undeclared tags survive a
        /// round trip through ArmyInfoPB.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// TroopCenterDataPB pairs an int state with two repeated fields of different element types,
    /// troop and troopData. Each field is written under its own tag.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"TroopCenterDataPB")]
    public class TroopCenterDataPB : IExtensible
    {
        private int _state;
        [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Items of troop are appended under tag 2, and items of troopData under tag 3. The two
        /// lists are independent, and their lengths need not match.
        /// </summary>
        private readonly List<SingleDataPB> _troop = new List<SingleDataPB>();
        [ProtoMember(2, Name = @"troop", DataFormat = DataFormat.Default)]
        public List<SingleDataPB> troop
        {
            get { return _troop; }
        }

        private readonly List<TroopDataInfoPB> _troopData = new List<TroopDataInfoPB>();
        [ProtoMember(3, Name = @"troopData", DataFormat = DataFormat.Default)]
        public List<TroopDataInfoPB> troopData
        {
            get { return _troopData; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ArmyDataPB is a pair of ints. If both are 0, neither is written and the encoded message is
    /// zero bytes long.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ArmyDataPB")]
    public class ArmyDataPB : IExtensible
    {
        private int _armyID;
        [ProtoMember(1, IsRequired = false, Name = @"armyID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }

        private int _playerID;
        [ProtoMember(2, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every member of ArmyBuffPB is a float written as fixed32, so each non-zero rate costs one
    /// key byte plus four data bytes. A value of 0.0f is skipped because of its DefaultValue.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"ArmyBuffPB")]
    public class ArmyBuffPB : IExtensible
    {
        /// <summary>
        /// FixedSize is the only wire form for a float, 32 bits with wire type 5. Tag 1 therefore
        /// gets the key (1 &lt;&lt; 3) | 5 = 13.
        /// </summary>
        private float _gatheringSpeed;
        [ProtoMember(1, IsRequired = false, Name = @"gatheringSpeed", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float gatheringSpeed
        {
            get { return _gatheringSpeed; }
            set { _gatheringSpeed = value; }
        }

        private float _marchSpeed;
        [ProtoMember(2, IsRequired = false, Name = @"marchSpeed", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float marchSpeed
        {
            get { return _marchSpeed; }
            set { _marchSpeed = value; }
        }

        private float _tradeSpeed;
        [ProtoMember(3, IsRequired = false, Name = @"tradeSpeed", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float tradeSpeed
        {
            get { return _tradeSpeed; }
            set { _tradeSpeed = value; }
        }

        private float _troopLoad;
        [ProtoMember(4, IsRequired = false, Name = @"troopLoad", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float troopLoad
        {
            get { return _troopLoad; }
            set { _troopLoad = value; }
        }

        private float _gatheringGoldSpeed;
        [ProtoMember(5, IsRequired = false, Name = @"gatheringGoldSpeed", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float gatheringGoldSpeed
        {
            get { return _gatheringGoldSpeed; }
            set { _gatheringGoldSpeed = value; }
        }

        /// <summary>
        /// reviveBuff is tag 6, so its key is (6 &lt;&lt; 3) | 5 = 53. Like the other rates, a
        /// value of 0.0f is not written.
        /// </summary>
        private float _reviveBuff;
        [ProtoMember(6, IsRequired = false, Name = @"reviveBuff", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float reviveBuff
        {
            get { return _reviveBuff; }
            set { _reviveBuff = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// TroopBuffPB keys an int TroopID to four float modifiers. Its property names begin with
    /// capitals, unlike the other contracts, and the Name strings in the attributes repeat them
    /// exactly.
    /// </summary>
    [System.Serializable, ProtoContract(Name = @"TroopBuffPB")]
    public class TroopBuffPB : IExtensible
    {
        private int _TroopID;
        [ProtoMember(1, IsRequired = false, Name = @"TroopID", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int TroopID
        {
            get { return _TroopID; }
            set { _TroopID = value; }
        }

        /// <summary>
        /// Each buff float is fixed32, five bytes with its key when non-zero. A buff of exactly
        /// 0.0f is omitted, so it reads back as the default 0.
        /// </summary>
        private float _AtkBuff;
        [ProtoMember(2, IsRequired = false, Name = @"AtkBuff", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float AtkBuff
        {
            get { return _AtkBuff; }
            set { _AtkBuff = value; }
        }

        private float _DefBuff;
        [ProtoMember(3, IsRequired = false, Name = @"DefBuff", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float DefBuff
        {
            get { return _DefBuff; }
            set { _DefBuff = value; }
        }

        private float _HPBuff;
        [ProtoMember(4, IsRequired = false, Name = @"HPBuff", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float HPBuff
        {
            get { return _HPBuff; }
            set { _HPBuff = value; }
        }

        private float _SkyAtkBuff;
        [ProtoMember(5, IsRequired = false, Name = @"SkyAtkBuff", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float SkyAtkBuff
        {
            get { return _SkyAtkBuff; }
            set { _SkyAtkBuff = value; }
        }

        /// <summary>
        /// Same lazy unknown-field storage as the other contracts. It keeps any undeclared tags
        /// from a TroopBuffPB entry when it is written back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
