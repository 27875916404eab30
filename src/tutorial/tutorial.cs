/*
 * Defines protobuf-net message contracts for battle data: buffers, troops, city walls, heroes,
 * fight requests, equipment, gems, wound and death percentages, and item grants. The classes hold
 * no logic beyond field storage. The serializer reads their attributes to map each property to a
 * numbered wire field. CSFightPVP and CSFightPVE each carry lists of HeroPropertyCD, which in turn
 * nest SkillInfo, EquipInfo and DiamondInfo lists, so one fight request serializes as a tree of
 * length-delimited sub-messages. Every class keeps an extension slot, so fields it does not
 * declare are not lost when a message is decoded and encoded again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace tutorial
{
    /// <summary>
    /// Two-field message with neither field required. A freshly constructed instance whose values
    /// are still at their defaults encodes to an empty message, because protobuf-net skips a member
    /// whose value equals its DefaultValue.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BufferInfoCDBattle")]
    public class BufferInfoCDBattle : global::ProtoBuf.IExtensible
    {
        public BufferInfoCDBattle() {}
        
        private int _BufferID;
        /// <summary>
        /// Tag 1 is the field's identity on the wire; renumbering it breaks compatibility with
        /// peers using the old number. TwosComplement means a plain varint: values 0 to 127 take
        /// one byte, but a negative int is sign-extended to ten bytes. For example, BufferID = -1
        /// costs 10 bytes plus the one-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"BufferID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BufferID
        {
            get { return _BufferID; }
            set { _BufferID = value; }
        }
        /// <summary>
        /// The initializer and DefaultValue hold the same value, so an unchanged BufferValue is not
        /// written. A reader that finds no field 2 leaves the initializer in place, and the round
        /// trip still matches.
        /// </summary>
        private string _BufferValue = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"BufferValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string BufferValue
        {
            get { return _BufferValue; }
            set { _BufferValue = value; }
        }
        /// <summary>
        /// Backing store for fields whose tags this contract does not declare, so they are written
        /// back when the object is reserialized; it stays null until the serializer asks for it to
        /// be created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to the protobuf-net helper, which allocates the store in the ref field only
        /// when createIfMissing is true; with false it returns whatever the field currently holds.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pair of troop fields, both optional varints under tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopInfoCDBattle")]
    public class TroopInfoCDBattle : global::ProtoBuf.IExtensible
    {
        public TroopInfoCDBattle() {}
        
        private int _TroopID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"TroopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int TroopID
        {
            get { return _TroopID; }
            set { _TroopID = value; }
        }
        private int _TroopNum;
        /// <summary>
        /// Varint size grows with magnitude: TroopNum = 300 needs two bytes (300 is above 127 and
        /// below 16384), plus one key byte. A value of 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"TroopNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int TroopNum
        {
            get { return _TroopNum; }
            set { _TroopNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Single-field message. An instance with CityWallLev at 0 encodes to zero bytes, and decoding
    /// an empty message yields the same 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityInfoCDBattle")]
    public class CityInfoCDBattle : global::ProtoBuf.IExtensible
    {
        public CityInfoCDBattle() {}
        
        private int _CityWallLev;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"CityWallLev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int CityWallLev
        {
            get { return _CityWallLev; }
            set { _CityWallLev = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Five optional int fields under tags 1 to 5. Tags up to 15 fit the field key in one byte, so
    /// each non-default field costs one key byte plus its varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroInfoCDBattle")]
    public class HeroInfoCDBattle : global::ProtoBuf.IExtensible
    {
        public HeroInfoCDBattle() {}
        
        private int _HeroID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"HeroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HeroID
        {
            get { return _HeroID; }
            set { _HeroID = value; }
        }
        private int _IsMaster;
        /// <summary>
        /// Carried as a full int on the wire, so the decoder accepts any int here, not only 0 and
        /// 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"IsMaster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int IsMaster
        {
            get { return _IsMaster; }
            set { _IsMaster = value; }
        }
        private int _HeroLv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"HeroLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HeroLv
        {
            get { return _HeroLv; }
            set { _HeroLv = value; }
        }
        private int _HeroStar;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"HeroStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HeroStar
        {
            get { return _HeroStar; }
            set { _HeroStar = value; }
        }
        private int _HeroColor;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"HeroColor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int HeroColor
        {
            get { return _HeroColor; }
            set { _HeroColor = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Tags run in the opposite order to the declarations: ip is 2 and port is 1. Wire identity
    /// comes from the number, not the position, so reordering the declarations is harmless, but
    /// swapping the numbers would break existing peers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Client")]
    public class Client : global::ProtoBuf.IExtensible
    {
        public Client() {}
        
        private string _ip = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }
        private int _port;
        /// <summary>
        /// Plain varint. For example, port 5000 encodes in two bytes after the key, and a negative
        /// port would take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request carrying two hero lists and two ids. Each HeroPropertyCD in a list is written as its
    /// own length-delimited record under the list's tag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightPVP")]
    public class CSFightPVP : global::ProtoBuf.IExtensible
    {
        public CSFightPVP() {}
        
        /// <summary>
        /// The list is created once per instance and exposed without a setter, so protobuf-net
        /// fills it by adding items. Deserializing into an instance that already has items appends
        /// to them rather than replacing them. An empty list writes nothing and decodes back to an
        /// empty list, not null. Element order is kept in both directions.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroPropertyCD> _AtkList = new global::System.Collections.Generic.List<HeroPropertyCD>();
        [global::ProtoBuf.ProtoMember(1, Name = @"AtkList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroPropertyCD> AtkList
        {
            get { return _AtkList; }
        }
  
        /// <summary>
        /// Same repeated-field rules as AtkList, under tag 2. The two lists are independent, so the
        /// same hero value may appear in both.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroPropertyCD> _DefList = new global::System.Collections.Generic.List<HeroPropertyCD>();
        [global::ProtoBuf.ProtoMember(2, Name = @"DefList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroPropertyCD> DefList
        {
            get { return _DefList; }
        }
  
        /// <summary>
        /// Optional varint; 0 is the default and is omitted from the output.
        /// </summary>
        private int _AtkPLayerID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"AtkPLayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int AtkPLayerID
        {
            get { return _AtkPLayerID; }
            set { _AtkPLayerID = value; }
        }
        /// <summary>
        /// Optional varint under tag 4. A report id of 0 is indistinguishable on the wire from an
        /// absent one.
        /// </summary>
        private int _BattleReportID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"BattleReportID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int BattleReportID
        {
            get { return _BattleReportID; }
            set { _BattleReportID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Request with one hero list and an int whose default is -1 rather than 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightPVE")]
    public class CSFightPVE : global::ProtoBuf.IExtensible
    {
        public CSFightPVE() {}
        
        private readonly global::System.Collections.Generic.List<HeroPropertyCD> _AtkList = new global::System.Collections.Generic.List<HeroPropertyCD>();
        [global::ProtoBuf.ProtoMember(1, Name = @"AtkList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroPropertyCD> AtkList
        {
            get { return _AtkList; }
        }
  
        /// <summary>
        /// The initializer and DefaultValue must stay equal. With both at -1, an err of -1 is
        /// omitted, saving eleven bytes, and the reader keeps -1 from the initializer. If the
        /// initializer became 0 while DefaultValue stayed -1, a sender holding -1 would write
        /// nothing and the receiver would read 0. An err of 0, by contrast, is written explicitly.
        /// </summary>
        private int _err = (int)-1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)-1)]
        public int err
        {
            get { return _err; }
            set { _err = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Per-hero record with five scalar fields and three nested lists under tags 6 to 8. Each list
    /// element becomes a nested length-delimited message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroPropertyCD")]
    public class HeroPropertyCD : global::ProtoBuf.IExtensible
    {
        public HeroPropertyCD() {}
        
        private int _Object;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Object", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Object
        {
            get { return _Object; }
            set { _Object = value; }
        }
        /// <summary>
        /// Default is 1, not 0. An lv of 1 is left out of the output, while an lv of 0 is written
        /// because it differs from the default. Changing either the initializer or DefaultValue
        /// alone would make omitted values decode differently from what was sent.
        /// </summary>
        private int _lv = (int)1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Same default-1 rule as lv: layer = 1 is omitted and restored from the initializer on
        /// decode.
        /// </summary>
        private int _layer = (int)1;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        private int _star;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        /// <summary>
        /// Read-only repeated field under tag 6. Decoding appends SkillInfo entries in wire order,
        /// and duplicates are kept as separate entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillInfo> _SkillList = new global::System.Collections.Generic.List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(6, Name = @"SkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInfo> SkillList
        {
            get { return _SkillList; }
        }
  
        /// <summary>
        /// Repeated EquipInfo under tag 7; it follows the same append-on-decode behaviour as
        /// SkillList.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EquipInfo> _EquipList = new global::System.Collections.Generic.List<EquipInfo>();
        [global::ProtoBuf.ProtoMember(7, Name = @"EquipList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EquipInfo> EquipList
        {
            get { return _EquipList; }
        }
  
        /// <summary>
        /// Repeated DiamondInfo under tag 8; it follows the same append-on-decode behaviour as the
        /// other lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DiamondInfo> _DiamondList = new global::System.Collections.Generic.List<DiamondInfo>();
        [global::ProtoBuf.ProtoMember(8, Name = @"DiamondList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DiamondInfo> DiamondList
        {
            get { return _DiamondList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two unsigned fields. TwosComplement on a uint is a plain unsigned varint, so values up to
    /// 127 take one byte and the largest uint takes five.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkillInfo")]
    public class SkillInfo : global::ProtoBuf.IExtensible
    {
        public SkillInfo() {}
        
        private uint _SkillId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; }
        }
        private uint _SkillLv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"SkillLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint SkillLv
        {
            get { return _SkillLv; }
            set { _SkillLv = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Id plus a float quality; the id is a varint and the quality is a fixed-width value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EquipInfo")]
    public class EquipInfo : global::ProtoBuf.IExtensible
    {
        public EquipInfo() {}
        
        private uint _EquipId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"EquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint EquipId
        {
            get { return _EquipId; }
            set { _EquipId = value; }
        }
        private float _EquipQuality;
        /// <summary>
        /// FixedSize on a float gives the fixed32 wire type, so any non-default quality costs
        /// exactly four bytes plus the key, whatever its magnitude.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"EquipQuality", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float EquipQuality
        {
            get { return _EquipQuality; }
            set { _EquipQuality = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same shape as EquipInfo: an unsigned varint id under tag 1 and a four-byte fixed float under
    /// tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DiamondInfo")]
    public class DiamondInfo : global::ProtoBuf.IExtensible
    {
        public DiamondInfo() {}
        
        private uint _DiamondId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"DiamondId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint DiamondId
        {
            get { return _DiamondId; }
            set { _DiamondId = value; }
        }
        private float _DiamondQuality;
        /// <summary>
        /// Fixed four-byte float; a quality of 0 matches the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"DiamondQuality", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float DiamondQuality
        {
            get { return _DiamondQuality; }
            set { _DiamondQuality = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pair of unsigned varints. The decoder sets no upper bound on percent, so any uint value
    /// passes through unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleWoundDiePercent")]
    public class BattleWoundDiePercent : global::ProtoBuf.IExtensible
    {
        public BattleWoundDiePercent() {}
        
        private uint _troopID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"troopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint troopID
        {
            get { return _troopID; }
            set { _troopID = value; }
        }
        private uint _percent;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint percent
        {
            get { return _percent; }
            set { _percent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a repeated field in its own message so the list can be sent or stored as a single
    /// top-level object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleWoundDiePercentList")]
    public class BattleWoundDiePercentList : global::ProtoBuf.IExtensible
    {
        public BattleWoundDiePercentList() {}
        
        /// <summary>
        /// Entries are kept in wire order, and nothing merges entries that share a troopID; two
        /// entries for the same troop stay as two list items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleWoundDiePercent> _troopinfo = new global::System.Collections.Generic.List<BattleWoundDiePercent>();
        [global::ProtoBuf.ProtoMember(1, Name = @"troopinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleWoundDiePercent> troopinfo
        {
            get { return _troopinfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pair of unsigned varint fields under tags 1 and 2, both omitted when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GMStruct")]
    public class GMStruct : global::ProtoBuf.IExtensible
    {
        public GMStruct() {}
        
        private uint _itemID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint itemID
        {
            get { return _itemID; }
            set { _itemID = value; }
        }
        /// <summary>
        /// Unsigned, so a negative count cannot be represented; a num of 0 is not written and
        /// decodes as 0.
        /// </summary>
        private uint _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
