/*
 * protobuf-net contracts describing one map block and the army cells on it. BlockDataPB carries
 * the block's position, category, player id and block id, lists of attacking, stationed, declaring
 * and declared armies, and optional nested data for thrones, fortresses, turrets and resources.
 * ArmyCellDataPB describes one army entry with its positions, timing and declaration data, and
 * fills four of the block's lists. Tag numbers fix the wire format, so changing one breaks
 * compatibility with messages already encoded.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace tutorial
{
    /// <summary>
    /// 区域数据结构
    /// </summary>
    [Serializable, ProtoContract(Name = @"BlockDataPB")]
    public class BlockDataPB : IExtensible
    {
        /// <summary>
        /// Nested message at tag 1; left null when absent from the input.
        /// </summary>
        private PosStruct _point = null;
        /// <summary>
        /// 位置
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"point", DataFormat = DataFormat.Default)]
		[DefaultValue(default(global::tutorial.PosStruct))]
        public PosStruct point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// Tag 2, written as a varint; a value of 0 is the default and is left out of the encoding.
        /// </summary>
        private int _cate = default(int);
        /// <summary>
        /// 大区域类型
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cate", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cate
        {
            get { return _cate; }
            set { _cate = value; }
        }
        /// <summary>
        /// playerID 0 cannot be told apart on the wire from an unset value, since defaults are not
        /// written.
        /// </summary>
        private int _playerID = default(int);
        /// <summary>
        /// 玩家id
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"playerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        /// <summary>
        /// blockID uses tag 4; like the other ints here it reads back as 0 when missing.
        /// </summary>
        private int _blockID = default(int);
        /// <summary>
        /// 区域id
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"blockID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int blockID
        {
            get { return _blockID; }
            set { _blockID = value; }
        }
        /// <summary>
        /// Repeated tag 5; the list is created with the object, so it is empty rather than null
        /// when no entries arrive, and decoding appends to it.
        /// </summary>
        private readonly List<ArmyCellDataPB> _atkList = new List<ArmyCellDataPB>();
        /// <summary>
        /// 攻击队伍列表
        /// </summary>
        [ProtoMember(5, Name = @"atkList", DataFormat = DataFormat.Default)]
        public List<ArmyCellDataPB> atkList
        {
            get { return _atkList; }
        }

        /// <summary>
        /// Tag 6 holds the same ArmyCellDataPB type as atkList; which list an entry sits in is
        /// carried only by the tag.
        /// </summary>
        private readonly List<ArmyCellDataPB> _battleList = new List<ArmyCellDataPB>();
        /// <summary>
        /// 驻扎队伍列表
        /// </summary>
        [ProtoMember(6, Name = @"battleList", DataFormat = DataFormat.Default)]
        public List<ArmyCellDataPB> battleList
        {
            get { return _battleList; }
        }

        /// <summary>
        /// Single SingleDataPB at tag 7, unlike the repeated SingleDataPB in reward at tag 15.
        /// </summary>
        private SingleDataPB _lastResource = null;
        /// <summary>
        /// 资源图
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"lastResource", DataFormat = DataFormat.Default)]
        [DefaultValue(default(SingleDataPB))]
        public SingleDataPB lastResource
        {
            get { return _lastResource; }
            set { _lastResource = value; }
        }
        /// <summary>
        /// Tag 8; null unless the sender included gather data.
        /// </summary>
        private GatherDataPB _gatherData = null;
        /// <summary>
        /// 采集数据
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"gatherData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(GatherDataPB))]
        public GatherDataPB gatherData
        {
            get { return _gatherData; }
            set { _gatherData = value; }
        }
        /// <summary>
        /// ObjectID message at tag 9, null when absent.
        /// </summary>
        private ObjectID _cityID = null;
        /// <summary>
        /// 原城市ID
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"cityID", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ObjectID))]
        public ObjectID cityID
        {
            get { return _cityID; }
            set { _cityID = value; }
        }
        /// <summary>
        /// Repeated tag 10; get-only, so callers fill it with Add rather than assigning a new list.
        /// </summary>
        private readonly List<ArmyCellDataPB> _declareList = new List<ArmyCellDataPB>();
        /// <summary>
        /// 宣战队列
        /// </summary>
        [ProtoMember(10, Name = @"declareList", DataFormat = DataFormat.Default)]
        public List<ArmyCellDataPB> declareList
        {
            get { return _declareList; }
        }

        /// <summary>
        /// Tag 11 mirrors declareList with the same element type.
        /// </summary>
        private readonly List<ArmyCellDataPB> _beDeclareList = new List<ArmyCellDataPB>();
        /// <summary>
        /// 被宣战队伍
        /// </summary>
        [ProtoMember(11, Name = @"beDeclareList", DataFormat = DataFormat.Default)]
        public List<ArmyCellDataPB> beDeclareList
        {
            get { return _beDeclareList; }
        }

        /// <summary>
        /// FixedSize makes this float a fixed 4-byte value on the wire; 0 is the default and is not
        /// written.
        /// </summary>
        private float _progress = default(float);
        /// <summary>
        /// 宣战激活进度
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"progress", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// Tag 13; the same ArmyInfoDataPB type also appears as tag 1 inside each ArmyCellDataPB.
        /// </summary>
        private ArmyInfoDataPB _armyInfo = null;
        /// <summary>
        /// 激活玩家部队信息
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"armyInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ArmyInfoDataPB))]
        public ArmyInfoDataPB armyInfo
        {
            get { return _armyInfo; }
            set { _armyInfo = value; }
        }
        /// <summary>
        /// Tag 14; null when no timing data was sent.
        /// </summary>
        private TimeInfoPB _timeInfo = null;
        /// <summary>
        /// 时间相关
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"timeInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TimeInfoPB))]
        public TimeInfoPB timeInfo
        {
            get { return _timeInfo; }
            set { _timeInfo = value; }
        }

        /// <summary>
        /// Repeated tag 15; empty, never null, when the message has no rewards.
        /// </summary>
        private readonly List<SingleDataPB> _reward = new List<SingleDataPB>();
        /// <summary>
        /// 奖励缓存保护
        /// </summary>
        [ProtoMember(15, Name = @"reward", DataFormat = DataFormat.Default)]
        public List<SingleDataPB> reward
        {
            get { return _reward; }
        }

        /// <summary>
        /// Tags 16 to 19 each hold an optional nested message; on a decoded block any of them may
        /// be null, so each needs its own check.
        /// </summary>
        private ThroneDataPB _throneData = null;
        /// <summary>
        /// 王权数据
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"throneData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ThroneDataPB))]
        public ThroneDataPB throneData
        {
            get { return _throneData; }
            set { _throneData = value; }
        }
        private FortressDataPB _fortressData = null;
        /// <summary>
        /// 要塞数据
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"fortressData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(FortressDataPB))]
        public FortressDataPB fortressData
        {
            get { return _fortressData; }
            set { _fortressData = value; }
        }
        private TurretDataPB _turretData = null;
        /// <summary>
        /// 箭塔数据
        /// </summary>
        [ProtoMember(18, IsRequired = false, Name = @"turretData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TurretDataPB))]
        public TurretDataPB turretData
        {
            get { return _turretData; }
            set { _turretData = value; }
        }
        private SuperResourceDataPB _superResourceData = null;
        /// <summary>
        /// 超级资源信息
        /// </summary>
        [ProtoMember(19, IsRequired = false, Name = @"superResourceData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(SuperResourceDataPB))]
        public SuperResourceDataPB superResourceData
        {
            get { return _superResourceData; }
            set { _superResourceData = value; }
        }
        /// <summary>
        /// Tag 20; a plain varint int that defaults to 0.
        /// </summary>
        private int _BlockOrd = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"BlockOrd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int BlockOrd
        {
            get { return _BlockOrd; }
            set { _BlockOrd = value; }
        }
        /// <summary>
        /// Repeated PosStruct at tag 21, alongside the single point at tag 1.
        /// </summary>
        private readonly List<PosStruct> _otherPoint = new List<PosStruct>();
        [ProtoMember(21, Name = @"otherPoint", DataFormat = DataFormat.Default)]
        public List<PosStruct> otherPoint
        {
            get { return _otherPoint; }
        }

        /// <summary>
        /// Tag 22; null when absent.
        /// </summary>
        private LandscapePB _Landscape = null;
        [ProtoMember(22, IsRequired = false, Name = @"Landscape", DataFormat = DataFormat.Default)]
        [DefaultValue(default(LandscapePB))]
        public LandscapePB Landscape
        {
            get { return _Landscape; }
            set { _Landscape = value; }
        }
        /// <summary>
        /// Unlike the other ints, this defaults to 100: a block decoded without tag 23 reads 100,
        /// not 0, and a value of 100 is left out when writing. The initializer and the DefaultValue
        /// attribute must agree, or encoding and decoding would disagree on the missing value.
        /// </summary>
        private int _DarkMonsterHP = (int)100;
        /// <summary>
        /// 盟主宝箱Boss血量百分比
        /// </summary>
        [ProtoMember(23, IsRequired = false, Name = @"DarkMonsterHP", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)100)]
        public int DarkMonsterHP
        {
            get { return _DarkMonsterHP; }
            set { _DarkMonsterHP = value; }
        }
        /// <summary>
        /// Tag 24 is the highest tag here; new fields need numbers not already used.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(24, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Holds fields with unknown tags so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One army entry in a block's lists; every member is optional, so a cell may arrive with only
    /// some of them set.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArmyCellDataPB")]
    public class ArmyCellDataPB : IExtensible
    {
        /// <summary>
        /// Tag 1; null when the cell has no army info.
        /// </summary>
        private ArmyInfoDataPB _armyInfo = null;
        [ProtoMember(1, IsRequired = false, Name = @"armyInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ArmyInfoDataPB))]
        public ArmyInfoDataPB armyInfo
        {
            get { return _armyInfo; }
            set { _armyInfo = value; }
        }
        /// <summary>
        /// target and out are separate PosStruct messages at tags 2 and 3, each null when absent.
        /// </summary>
        private PosStruct _target = null;
        [ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = DataFormat.Default)]
        [DefaultValue(default(PosStruct))]
        public PosStruct target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// The field is named out, a C# keyword, so the property needs the @ prefix; the wire name
        /// stays out.
        /// </summary>
        private PosStruct _out = null;
        [ProtoMember(3, IsRequired = false, Name = @"out", DataFormat = DataFormat.Default)]
        [DefaultValue(default(PosStruct))]
        public PosStruct @out
        {
            get { return _out; }
            set { _out = value; }
        }
        /// <summary>
        /// Tag 4 here but tag 14 in BlockDataPB; tag numbers are scoped to each message.
        /// </summary>
        private TimeInfoPB _timeInfo = null;
        [ProtoMember(4, IsRequired = false, Name = @"timeInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TimeInfoPB))]
        public TimeInfoPB timeInfo
        {
            get { return _timeInfo; }
            set { _timeInfo = value; }
        }
        /// <summary>
        /// Tag 5, varint, defaulting to 0.
        /// </summary>
        private int _cate = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"cate", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cate
        {
            get { return _cate; }
            set { _cate = value; }
        }
        /// <summary>
        /// declareID 0 is the default and is not written, so it cannot be told apart from no
        /// declaration id.
        /// </summary>
        private int _declareID = default(int);
        /// <summary>
        /// 宣战ID
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"declareID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int declareID
        {
            get { return _declareID; }
            set { _declareID = value; }
        }
        /// <summary>
        /// Tag 7 nested message; null unless sent.
        /// </summary>
        private DeclareBattleDataPB _declardData = null;
        /// <summary>
        /// 宣战队伍信息
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"declardData", DataFormat = DataFormat.Default)]
        [DefaultValue(default(DeclareBattleDataPB))]
        public DeclareBattleDataPB declardData
        {
            get { return _declardData; }
            set { _declardData = value; }
        }
        /// <summary>
        /// queueID at tag 8 reads as 0 when missing.
        /// </summary>
        private int _queueID = default(int);
        /// <summary>
        /// 行军队列ID
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"queueID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int queueID
        {
            get { return _queueID; }
            set { _queueID = value; }
        }
        /// <summary>
        /// false is the default and is not written; only true appears on the wire, as a one-byte
        /// varint.
        /// </summary>
        private bool _isBeAttackByTurret = default(bool);
        /// <summary>
        /// 是否被箭塔攻击
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"isBeAttackByTurret", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isBeAttackByTurret
        {
            get { return _isBeAttackByTurret; }
            set { _isBeAttackByTurret = value; }
        }
        /// <summary>
        /// Plain varint int at tag 10; a negative value would take ten bytes.
        /// </summary>
        private int _attackDMTimes = default(int);
        /// <summary>
        /// 打暗雷怪次数
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"attackDMTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int attackDMTimes
        {
            get { return _attackDMTimes; }
            set { _attackDMTimes = value; }
        }
        /// <summary>
        /// Same lazy extension store as BlockDataPB, keeping the cell's unknown fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
