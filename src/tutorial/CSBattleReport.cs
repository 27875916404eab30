/*
 * Defines the protocol buffer messages for battle reports, which protobuf-net reads and writes by
 * the tag numbers in each ProtoMember attribute. CSBattleReport carries only a report id.
 * SCBattleReport and SCBattleReportPVP carry that id plus a nested BattleReportNew.
 * BattleReportNew holds a PlayerInfoList of PlayerInfo and ArmsData entries, and a list of
 * FrameReportData whose event lists include skill releases and their OneSkillResultInfo outcomes.
 * Scalar fields left at their default are not written, and repeated fields use readonly lists that
 * the deserializer fills in place. Each class keeps an extension object, so fields with unknown
 * tags survive a read and write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace tutorial
{
    #region Messages
	
    /// <summary>
    /// Carries a single report id under tag 1. With BattleReportID left at zero, the message
    /// serializes to zero bytes, because the DefaultValue attribute lets the serializer skip a
    /// field equal to its default.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSBattleReport")]
    public class CSBattleReport : IExtensible
    {
        /// <summary>
        /// The deserializer creates an instance through this parameterless constructor and then
        /// assigns members as their tags arrive. Field initializers therefore run before any wire
        /// data is applied.
        /// </summary>
        public CSBattleReport() {}
        
        private int _BattleReportID = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint. The key is 0x08, which is field 1 shifted left
        /// three bits with wire type 0, followed by the value: 300 becomes 0x08 0xAC 0x02. A
        /// negative id costs ten bytes, because the int is sign-extended to 64 bits before
        /// encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BattleReportID
        {
            get { return _BattleReportID; }
            set { _BattleReportID = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tag numbers no member here declares. It stays null
        /// until the first such field arrives or until a caller asks with createIfMissing set to
        /// true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the extension store is reachable only through IExtensible.
        /// The shared helper allocates the store when createIfMissing is true; otherwise it returns
        /// the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The full battle result: the id, a nested BattleReportNew, several int results, paired lists
    /// of ArmyInfo and BufferInfoCDBattle, player id lists and totals. Tags 1 to 18 are the wire
    /// contract. Renumbering a tag or reusing it for another type breaks decoding of bytes written
    /// under the old numbering.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCBattleReport")]
    public class SCBattleReport : IExtensible
    {
        public SCBattleReport() {}
        
        private int _BattleReportID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BattleReportID
        {
            get { return _BattleReportID; }
            set { _BattleReportID = value; }
        }
        /// <summary>
        /// Reference-typed members default to null, and a null is not written at all. A reader
        /// therefore gets Report as null, not as an empty BattleReportNew, when the sender never
        /// set it.
        /// </summary>
        private BattleReportNew _Report = default(BattleReportNew);
        /// <summary>
        /// DataFormat.Default on a message type writes it length-delimited. The output is key 0x12
        /// (field 2, wire type 2), then the byte length of the nested BattleReportNew, then its
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(BattleReportNew))]
        public BattleReportNew Report
        {
            get { return _Report; }
            set { _Report = value; }
        }
        /// <summary>
        /// Stored as an int, not a bool, so any value round-trips unchanged. Zero is the default
        /// and is left off the wire.
        /// </summary>
        private int _IsWin = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IsWin
        {
            get { return _IsWin; }
            set { _IsWin = value; }
        }
        /// <summary>
        /// Repeated members have only a getter over a readonly list created here, so the list is
        /// never null and callers fill it with Add. Deserialization appends to this existing list.
        /// Merging a second payload into the same object therefore concatenates entries instead of
        /// replacing them.
        /// </summary>
        private readonly List<ArmyInfo> _DeadInfo = new List<ArmyInfo>();
        /// <summary>
        /// A repeated member has no IsRequired or DefaultValue. An empty list writes nothing, and
        /// each ArmyInfo is written as its own length-delimited entry under tag 4, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"DeadInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyInfo> DeadInfo
        {
            get { return _DeadInfo; }
        }
    
        /// <summary>
        /// Filled and read exactly like DeadInfo, but under tag 5.
        /// </summary>
        private readonly List<ArmyInfo> _WoundedInfo = new List<ArmyInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"WoundedInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyInfo> WoundedInfo
        {
            get { return _WoundedInfo; }
        }
    
        /// <summary>
        /// Tags 6 and 7 repeat the element type of tags 4 and 5. Once serialized, these four lists
        /// can be told apart only by tag number, not by their contents.
        /// </summary>
        private readonly List<ArmyInfo> _DeadInfoDef = new List<ArmyInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"DeadInfoDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyInfo> DeadInfoDef
        {
            get { return _DeadInfoDef; }
        }
    
        private readonly List<ArmyInfo> _WoundedInfoDef = new List<ArmyInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"WoundedInfoDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmyInfo> WoundedInfoDef
        {
            get { return _WoundedInfoDef; }
        }
    
        private int _BattleType = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"BattleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BattleType
        {
            get { return _BattleType; }
            set { _BattleType = value; }
        }
        /// <summary>
        /// Nested as a length-delimited sub-message under tag 9. A null value leaves the field out,
        /// and a reader then sees null.
        /// </summary>
        private RequestBattlePB _RequestPB = default(RequestBattlePB);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"RequestPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(RequestBattlePB))]
        public RequestBattlePB RequestPB
        {
            get { return _RequestPB; }
            set { _RequestPB = value; }
        }
        /// <summary>
        /// Tags 10 and 11 hold the same element type in two separate lists. Order within each list
        /// is kept on the wire, so element positions survive a round trip.
        /// </summary>
        private readonly List<BufferInfoCDBattle> _BufferInfoCDBattleList = new List<BufferInfoCDBattle>();
        [global::ProtoBuf.ProtoMember(10, Name=@"BufferInfoCDBattleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BufferInfoCDBattle> BufferInfoCDBattleList
        {
            get { return _BufferInfoCDBattleList; }
        }
    
        private readonly List<BufferInfoCDBattle> _BufferInfoCDBattleListDef = new List<BufferInfoCDBattle>();
        [global::ProtoBuf.ProtoMember(11, Name=@"BufferInfoCDBattleListDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BufferInfoCDBattle> BufferInfoCDBattleListDef
        {
            get { return _BufferInfoCDBattleListDef; }
        }
    
        private int _IsMorePlayer = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"IsMorePlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IsMorePlayer
        {
            get { return _IsMorePlayer; }
            set { _IsMorePlayer = value; }
        }
        /// <summary>
        /// Repeated ints here are not marked packed, so each element gets its own key. For tag 13
        /// the key is (13 &lt;&lt; 3) | 0 = 104, or 0x68, so three ids cost three key bytes plus
        /// three varints. A zero entry is still written, because skipping defaults applies only to
        /// single fields.
        /// </summary>
        private readonly List<int> _PlayerIdsAtk = new List<int>();
        [global::ProtoBuf.ProtoMember(13, Name=@"PlayerIdsAtk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> PlayerIdsAtk
        {
            get { return _PlayerIdsAtk; }
        }
    
        private readonly List<int> _PlayerIdsDef = new List<int>();
        [global::ProtoBuf.ProtoMember(14, Name=@"PlayerIdsDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> PlayerIdsDef
        {
            get { return _PlayerIdsDef; }
        }
    
        /// <summary>
        /// As with the other scalar ints, a zero here cannot be told apart on the wire from a value
        /// that was never set. A reader gets 0 either way.
        /// </summary>
        private int _CityWallLevDef = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"CityWallLevDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CityWallLevDef
        {
            get { return _CityWallLevDef; }
            set { _CityWallLevDef = value; }
        }
        /// <summary>
        /// Tags 16 and above need a two-byte key: (16 &lt;&lt; 3) | 0 = 128 encodes as 0x80 0x01.
        /// Fields 16 to 18 therefore each cost one byte more than fields 1 to 15 whenever they are
        /// written.
        /// </summary>
        private int _TimeCount = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"TimeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int TimeCount
        {
            get { return _TimeCount; }
            set { _TimeCount = value; }
        }
        /// <summary>
        /// Held as a signed 32-bit int, so it tops out at 2147483647. The setter stores whatever
        /// value it is given.
        /// </summary>
        private int _TotalHpHurt = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"TotalHpHurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int TotalHpHurt
        {
            get { return _TotalHpHurt; }
            set { _TotalHpHurt = value; }
        }
        /// <summary>
        /// The binary format matches this member by tag 18, not by name, so the spelling of
        /// AtkPLayerID does not affect binary compatibility.
        /// </summary>
        private int _AtkPLayerID = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"AtkPLayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AtkPLayerID
        {
            get { return _AtkPLayerID; }
            set { _AtkPLayerID = value; }
        }
        /// <summary>
        /// Unknown-tag store for SCBattleReport. It works the same way as in CSBattleReport and is
        /// allocated only on demand.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Uses tags 1 to 3 with the same names and types as SCBattleReport. Bytes of this message
    /// decode as an SCBattleReport with its other fields at their defaults. An SCBattleReport
    /// decoded as this type keeps its tags 4 to 18 in the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCBattleReportPVP")]
    public class SCBattleReportPVP : IExtensible
    {
        public SCBattleReportPVP() {}
        
        private int _BattleReportID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BattleReportID
        {
            get { return _BattleReportID; }
            set { _BattleReportID = value; }
        }
        /// <summary>
        /// Same tag and type as SCBattleReport.Report, so the nested BattleReportNew decodes the
        /// same way in either message.
        /// </summary>
        private BattleReportNew _Report = default(BattleReportNew);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(BattleReportNew))]
        public BattleReportNew Report
        {
            get { return _Report; }
            set { _Report = value; }
        }
        private int _IsWin = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IsWin
        {
            get { return _IsWin; }
            set { _IsWin = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  

    /// <summary>
    /// One entry of the ArmyInfo lists in SCBattleReport, made of three ints under tags 1 to 3. An
    /// entry with all three at zero has an empty body, but it still takes a key and a zero length
    /// byte in the parent list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ArmyInfo")]
    public class ArmyInfo : IExtensible
    {
        public ArmyInfo() {}
        
        private int _ArmyID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ArmyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ArmyID
        {
            get { return _ArmyID; }
            set { _ArmyID = value; }
        }
        private int _num = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _ArmLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ArmLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ArmLevel
        {
            get { return _ArmLevel; }
            set { _ArmLevel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Groups four PlayerInfo lists under tags 1 to 4 and one nested CSFightPVP under tag 5. All
    /// four lists share one element type, so only the tag separates them once serialized.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerInfoList")]
    public class PlayerInfoList : IExtensible
    {
        public PlayerInfoList() {}
        
        private readonly List<PlayerInfo> _AttackerList = new List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"AttackerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerInfo> AttackerList
        {
            get { return _AttackerList; }
        }
    
        private readonly List<PlayerInfo> _DefenderList = new List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"DefenderList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerInfo> DefenderList
        {
            get { return _DefenderList; }
        }
    
        private readonly List<PlayerInfo> _AttackerHeroList = new List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"AttackerHeroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerInfo> AttackerHeroList
        {
            get { return _AttackerHeroList; }
        }
    
        private readonly List<PlayerInfo> _DefenderHeroList = new List<PlayerInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"DefenderHeroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerInfo> DefenderHeroList
        {
            get { return _DefenderHeroList; }
        }
    
        /// <summary>
        /// A null RolesInfo writes nothing under tag 5. After deserialization it stays null unless
        /// the payload contained that field.
        /// </summary>
        private CSFightPVP _RolesInfo = default(CSFightPVP);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RolesInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(CSFightPVP))]
        public CSFightPVP RolesInfo
        {
            get { return _RolesInfo; }
            set { _RolesInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Mixes unsigned and signed members: tags 1 to 4 are uint and tags 7 to 9 are int. Only the
    /// int members can hold a negative number.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerInfo")]
    public class PlayerInfo : IExtensible
    {
        public PlayerInfo() {}
        
        /// <summary>
        /// A uint with TwosComplement is still a plain varint. 4294967295 takes five bytes, while a
        /// small id such as 5 takes one.
        /// </summary>
        private uint _PlayerID = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID; }
            set { _PlayerID = value; }
        }
        private uint _PlayerHP = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"PlayerHP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerHP
        {
            get { return _PlayerHP; }
            set { _PlayerHP = value; }
        }
        private uint _PlayerTempleID = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PlayerTempleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerTempleID
        {
            get { return _PlayerTempleID; }
            set { _PlayerTempleID = value; }
        }
        private uint _PlayerSummoned = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PlayerSummoned", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerSummoned
        {
            get { return _PlayerSummoned; }
            set { _PlayerSummoned = value; }
        }
        /// <summary>
        /// Seeds keep their list order on the wire, so a reader gets them in the order they were
        /// added. Like the other repeated ints here, they are written unpacked, one key per value.
        /// </summary>
        private readonly List<int> _RandomSeeds = new List<int>();
        [global::ProtoBuf.ProtoMember(5, Name=@"RandomSeeds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> RandomSeeds
        {
            get { return _RandomSeeds; }
        }
    
        /// <summary>
        /// Each ArmsData is written as a separate length-delimited entry under tag 6, in list
        /// order. Deserialization appends to the existing list.
        /// </summary>
        private readonly List<ArmsData> _armsData = new List<ArmsData>();
        [global::ProtoBuf.ProtoMember(6, Name=@"armsData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ArmsData> armsData
        {
            get { return _armsData; }
        }
    
        private int _PlayerLv = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PlayerLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerLv
        {
            get { return _PlayerLv; }
            set { _PlayerLv = value; }
        }
        private int _PlayerStar = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PlayerStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerStar
        {
            get { return _PlayerStar; }
            set { _PlayerStar = value; }
        }
        private int _PlayerColor = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"PlayerColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PlayerColor
        {
            get { return _PlayerColor; }
            set { _PlayerColor = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Uses three int tags like ArmyInfo, with ArmLevel at tag 3 in both. The wire layouts match,
    /// so bytes of one decode as the other, even though the two are separate types in code.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ArmsData")]
    public class ArmsData : IExtensible
    {
        public ArmsData() {}
        
        private int _ArmsID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ArmsID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ArmsID
        {
            get { return _ArmsID; }
            set { _ArmsID = value; }
        }
        private int _ArmsCount = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ArmsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ArmsCount
        {
            get { return _ArmsCount; }
            set { _ArmsCount = value; }
        }
        private int _ArmLevel = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ArmLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ArmLevel
        {
            get { return _ArmLevel; }
            set { _ArmLevel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// The content nested under Report in SCBattleReport and SCBattleReportPVP: one PlayerInfoList
    /// under tag 1 and any number of FrameReportData entries under tag 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BattleReportNew")]
    public class BattleReportNew : IExtensible
    {
        public BattleReportNew() {}
        
        private PlayerInfoList _PlayerInfoDatas = default(PlayerInfoList);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerInfoDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PlayerInfoList))]
        public PlayerInfoList PlayerInfoDatas
        {
            get { return _PlayerInfoDatas; }
            set { _PlayerInfoDatas = value; }
        }
        /// <summary>
        /// Entries stay in insertion order. Nothing here sorts them by FrameCount or rejects two
        /// entries with the same count, so whoever fills the list decides order and uniqueness.
        /// </summary>
        private readonly List<FrameReportData> _FrameReportDatas = new List<FrameReportData>();
        [global::ProtoBuf.ProtoMember(2, Name=@"FrameReportDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FrameReportData> FrameReportDatas
        {
            get { return _FrameReportDatas; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds one FrameCount value and eleven event lists under tags 2 to 12. A FrameReportData with
    /// FrameCount 0 and all lists empty serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"FrameReportData")]
    public class FrameReportData : IExtensible
    {
        public FrameReportData() {}
        
        /// <summary>
        /// Unsigned, so it cannot go below zero. A zero FrameCount is left out, so frame 0 looks
        /// the same on the wire as an unset count.
        /// </summary>
        private uint _FrameCount = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"FrameCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint FrameCount
        {
            get { return _FrameCount; }
            set { _FrameCount = value; }
        }
        private readonly List<MoveStartInfo> _FrameMoveStartInfoList = new List<MoveStartInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"FrameMoveStartInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MoveStartInfo> FrameMoveStartInfoList
        {
            get { return _FrameMoveStartInfoList; }
        }
    
        private readonly List<MoveEndInfo> _FrameMoveEndInfoList = new List<MoveEndInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"FrameMoveEndInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MoveEndInfo> FrameMoveEndInfoList
        {
            get { return _FrameMoveEndInfoList; }
        }
    
        private readonly List<MoveTarChanged> _FrameMoveTarChangedList = new List<MoveTarChanged>();
        [global::ProtoBuf.ProtoMember(4, Name=@"FrameMoveTarChangedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MoveTarChanged> FrameMoveTarChangedList
        {
            get { return _FrameMoveTarChangedList; }
        }
    
        private readonly List<SkillReleaseInfo> _SkillReleaseInfoList = new List<SkillReleaseInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"SkillReleaseInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillReleaseInfo> SkillReleaseInfoList
        {
            get { return _SkillReleaseInfoList; }
        }
    
        private readonly List<SkillResultInfo> _SkillResultInfoList = new List<SkillResultInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"SkillResultInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SkillResultInfo> SkillResultInfoList
        {
            get { return _SkillResultInfoList; }
        }
    
        private readonly List<BufferReleaseInfo> _BufferReleaseInfoList = new List<BufferReleaseInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"BufferReleaseInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BufferReleaseInfo> BufferReleaseInfoList
        {
            get { return _BufferReleaseInfoList; }
        }
    
        /// <summary>
        /// Holds OneBufferResultInfo items under tag 8, separate from BufferResultInfoList at tag
        /// 9. The two lists have different element types and are filled independently.
        /// </summary>
        private readonly List<OneBufferResultInfo> _SingleBuffResult = new List<OneBufferResultInfo>();
        [global::ProtoBuf.ProtoMember(8, Name=@"SingleBuffResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OneBufferResultInfo> SingleBuffResult
        {
            get { return _SingleBuffResult; }
        }
    
        private readonly List<BufferResultInfo> _BufferResultInfoList = new List<BufferResultInfo>();
        [global::ProtoBuf.ProtoMember(9, Name=@"BufferResultInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BufferResultInfo> BufferResultInfoList
        {
            get { return _BufferResultInfoList; }
        }
    
        private readonly List<DieInfo> _DieInfoList = new List<DieInfo>();
        [global::ProtoBuf.ProtoMember(10, Name=@"DieInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DieInfo> DieInfoList
        {
            get { return _DieInfoList; }
        }
    
        private readonly List<AngryInfo> _AngryInfoList = new List<AngryInfo>();
        [global::ProtoBuf.ProtoMember(11, Name=@"AngryInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AngryInfo> AngryInfoList
        {
            get { return _AngryInfoList; }
        }
    
        private readonly List<SummonObjApear> _SummonObjApearList = new List<SummonObjApear>();
        [global::ProtoBuf.ProtoMember(12, Name=@"SummonObjApearList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SummonObjApear> SummonObjApearList
        {
            get { return _SummonObjApearList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Three uint members under tags 1 to 3. SkillResultInfo declares the same three tags with the
    /// same names and types, so those fields decode the same way in either type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SkillReleaseInfo")]
    public class SkillReleaseInfo : IExtensible
    {
        public SkillReleaseInfo() {}
        
        private uint _PlayerUID = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerUID
        {
            get { return _PlayerUID; }
            set { _PlayerUID = value; }
        }
        private uint _SkillID = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillID
        {
            get { return _SkillID; }
            set { _SkillID = value; }
        }
        private uint _SkillUniqueID = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SkillUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillUniqueID
        {
            get { return _SkillUniqueID; }
            set { _SkillUniqueID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Follows the SkillReleaseInfo layout and adds a OneSkillResultInfo list at tag 4. Bytes of a
    /// SkillReleaseInfo decode as a SkillResultInfo with an empty SkillResults list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SkillResultInfo")]
    public class SkillResultInfo : IExtensible
    {
        public SkillResultInfo() {}
        
        private uint _PlayerUID = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint PlayerUID
        {
            get { return _PlayerUID; }
            set { _PlayerUID = value; }
        }
        private uint _SkillID = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SkillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillID
        {
            get { return _SkillID; }
            set { _SkillID = value; }
        }
        private uint _SkillUniqueID = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SkillUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillUniqueID
        {
            get { return _SkillUniqueID; }
            set { _SkillUniqueID = value; }
        }
        /// <summary>
        /// Entries are appended in wire order. An empty list writes nothing, and a reader then gets
        /// an empty list rather than null.
        /// </summary>
        private readonly List<OneSkillResultInfo> _SkillResults = new List<OneSkillResultInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"SkillResults", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<OneSkillResultInfo> SkillResults
        {
            get { return _SkillResults; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A uint uid, a signed HpChange and a bool IsCrit. When all three are at their defaults, the
    /// body is empty and only the key and a zero length are written in the parent list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"OneSkillResultInfo")]
    public class OneSkillResultInfo : IExtensible
    {
        public OneSkillResultInfo() {}
        
        private uint _AttackedPlayerUID = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AttackedPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint AttackedPlayerUID
        {
            get { return _AttackedPlayerUID; }
            set { _AttackedPlayerUID = value; }
        }
        /// <summary>
        /// Signed and encoded as TwosComplement, so the varint for -250 takes ten bytes after its
        /// key, while the varint for 250 takes two bytes (0xFA 0x01).
        /// </summary>
        private int _HpChange = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HpChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HpChange
        {
            get { return _HpChange; }
            set { _HpChange = value; }
        }
        /// <summary>
        /// DataFormat.Default writes a bool as a one-byte varint under key 0x18. False is the
        /// default and is left out, so only true values reach the wire.
        /// </summary>
        private bool _IsCrit = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"IsCrit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool IsCrit
        {
            get { return _IsCrit; }
            set { _IsCrit = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
