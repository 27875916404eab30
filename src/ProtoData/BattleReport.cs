/*
 * Describes a battle replay as a tree of protobuf-net messages. A BattleReport holds its outcome
 * fields, the list of units taking part and a list of per-frame reports. Each FrameReport sorts
 * that frame's events into typed lists: skills, moves, buff effects, buff changes, unit changes,
 * interrupts, skill damages, skill moves, energy gains and beAttacks strings. None of the types
 * has logic of its own: protobuf-net fills them by tag number and adds repeated items to lists
 * that are built with each object. Every type also keeps unknown fields in its IExtensible store,
 * so those fields survive a read followed by a write.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace ProtoData
{

    /// <summary>
    /// The bytes on the wire carry only the tag numbers given in each ProtoMember, not the Name
    /// strings. The tag numbers are therefore what old and new readers agree on: renaming a C#
    /// property keeps compatibility, but renumbering or reusing a tag breaks it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleReport")]
    public class BattleReport : IExtensible
    {
        /// <summary>
        /// Backing fields for the four required scalars below. With no initialiser they start at
        /// false and 0, and because those members are required they are written even at those
        /// values.
        /// </summary>
        private bool _isAttackerWin;
        private int _end;
        private int _result;
        private int _isOver;
        /// <summary>
        /// Repeated field 1: each FrameReport is written as its own length-delimited entry with key
        /// byte 0x0A ((1 &lt;&lt; 3) | 2 = 10), in list order. Frame order on the wire therefore
        /// equals list order.
        /// </summary>
        [ProtoMember(1, Name = @"frameReport", DataFormat = DataFormat.Default)]
        public List<FrameReport> frameReport
        {
            // There is only a getter because protobuf-net reads repeated items by adding them to
            // the existing list. Deserializing into an instance that already holds frames appends
            // to them rather than replacing them.
            get
            {
                return this._frameReport;
            }
        }

        /// <summary>
        /// Created with the object and readonly, so the property is never null. Callers fill or
        /// clear it in place instead of assigning a new list.
        /// </summary>
        private readonly List<FrameReport> _frameReport = new List<FrameReport>();
        /// <summary>
        /// Repeated field 2 holds the units of the battle, using the same FightUnitReport type that
        /// ChangeFightUnitReport.unit uses.
        /// </summary>
        [ProtoMember(2, Name = @"unit", DataFormat = DataFormat.Default)]
        public List<FightUnitReport> unit
        {
            get
            {
                return this._unit;
            }
        }

        private readonly List<FightUnitReport> _unit = new List<FightUnitReport>();
        /// <summary>
        /// Required members are always written, even at false or 0. For tag 3, false goes out as
        /// the two bytes 0x18 0x00 ((3 &lt;&lt; 3) | 0 = 24).
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"isAttackerWin", DataFormat = DataFormat.Default)]
        public bool isAttackerWin
        {
            get
            {
                return this._isAttackerWin;
            }
            set
            {
                this._isAttackerWin = value;
            }
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint. A small non-negative value such as 5
        /// takes one byte after the key, but any negative value such as -1 takes ten bytes because
        /// it is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"end", DataFormat = DataFormat.TwosComplement)]
        public int end
        {
            get
            {
                return this._end;
            }
            set
            {
                this._end = value;
            }
        }

        /// <summary>
        /// Plain required int with the same varint encoding as end; the class gives it no range, so
        /// any int round-trips.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        /// <summary>
        /// isOver is an int, unlike the bool isAttackerWin, so any int value is carried unchanged
        /// rather than only 0 or 1.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"isOver", DataFormat = DataFormat.TwosComplement)]
        public int isOver
        {
            get
            {
                return this._isOver;
            }
            set
            {
                this._isOver = value;
            }
        }

        /// <summary>
        /// Holds wire fields whose tags this class does not declare. It stays null until something
        /// asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it can be reached only through IExtensible. The
        /// library helper creates the store on demand when createIfMissing is true and otherwise
        /// returns whatever is stored, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// One message per frame, identified by index. Its ten event lists are independent: an
        /// empty list just means no event of that kind in the frame, and it adds no bytes to the
        /// output.
        /// </summary>
        [Serializable, ProtoContract(Name = @"FrameReport")]
        public class FrameReport : IExtensible
        {

            /// <summary>
            /// Required, so index 0 is still written (key 0x08 then 0x00). Nothing here checks that
            /// indexes are unique or ordered across BattleReport.frameReport.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = DataFormat.TwosComplement)]
            public int index
            {
                get { return this._index; }
                set { this._index = value; }
            }
            private int _index;
            /// <summary>
            /// Like every list in this class, this one is readonly and pre-created. Deserialized
            /// SkillReport items are appended, never assigned.
            /// </summary>
            [ProtoMember(2, Name = @"skill", DataFormat = DataFormat.Default)]
            public List<SkillReport> skill
            {
                get { return this._skill; }
            }
            private readonly List<SkillReport> _skill = new List<SkillReport>();
            /// <summary>
            /// Moves of this frame, each a MoveReport with required owner, direction, state and x.
            /// </summary>
            [ProtoMember(3, Name = @"move", DataFormat = DataFormat.Default)]
            public List<MoveReport> move
            {
                get { return this._move; }
            }
            private readonly List<MoveReport> _move = new List<MoveReport>();
            /// <summary>
            /// Buff effect entries; most of their fields are optional, so a typical entry is short
            /// on the wire.
            /// </summary>
            [ProtoMember(4, Name = @"buffEffect", DataFormat = DataFormat.Default)]
            public List<BuffEffectReport> buffEffect
            {
                get { return this._buffEffect; }
            }
            private readonly List<BuffEffectReport> _buffEffect = new List<BuffEffectReport>();
            /// <summary>
            /// Buff additions or removals, with the kind carried in ChangeBuffReport.type.
            /// </summary>
            [ProtoMember(5, Name = @"changeBuffs", DataFormat = DataFormat.Default)]
            public List<ChangeBuffReport> changeBuffs
            {
                get { return this._changeBuffs; }
            }
            private readonly List<ChangeBuffReport> _changeBuffs = new List<ChangeBuffReport>();
            /// <summary>
            /// Unit changes; each entry can itself carry nested FightUnitReport items.
            /// </summary>
            [ProtoMember(6, Name = @"changeFightUnit", DataFormat = DataFormat.Default)]
            public List<ChangeFightUnitReport> changeFightUnit
            {
                get { return this._changeFightUnit; }
            }
            private readonly List<ChangeFightUnitReport> _changeFightUnit = new List<ChangeFightUnitReport>();
            /// <summary>
            /// Interrupted skills, each with a required owner, skillId and round.
            /// </summary>
            [ProtoMember(7, Name = @"interrupteds", DataFormat = DataFormat.Default)]
            public List<InterruptedSkillReport> interrupteds
            {
                get { return this._interrupteds; }
            }
            private readonly List<InterruptedSkillReport> _interrupteds = new List<InterruptedSkillReport>();
            /// <summary>
            /// Skill damage groups, each holding its own DamageReport list and two int lists.
            /// </summary>
            [ProtoMember(8, Name = @"skillDamages", DataFormat = DataFormat.Default)]
            public List<SkillDamageReport> skillDamages
            {
                get { return this._skillDamages; }
            }
            private readonly List<SkillDamageReport> _skillDamages = new List<SkillDamageReport>();
            /// <summary>
            /// Skill-driven moves; every field of SkillMoveReport is optional with a default.
            /// </summary>
            [ProtoMember(9, Name = @"skillMoveReports", DataFormat = DataFormat.Default)]
            public List<SkillMoveReport> skillMoveReports
            {
                get { return this._skillMoveReports; }
            }
            private readonly List<SkillMoveReport> _skillMoveReports = new List<SkillMoveReport>();
            /// <summary>
            /// Energy gains, each with four required fields.
            /// </summary>
            [ProtoMember(10, Name = @"addEnergys", DataFormat = DataFormat.Default)]
            public List<SkillAddEnergyReport> addEnergys
            {
                get { return this._addEnergys; }
            }
            private readonly List<SkillAddEnergyReport> _addEnergys = new List<SkillAddEnergyReport>();

            /// <summary>
            /// Repeated strings, each written as its own length-delimited entry under key 0x5A ((11
            /// &lt;&lt; 3) | 2 = 90).
            /// </summary>
            [ProtoMember(11, Name = @"beAttacks", DataFormat = DataFormat.Default)]
            public List<string> beAttacks
            {
                get { return this._beAttacks; }
            }
            private readonly List<string> _beAttacks = new List<string>();
            
            /// <summary>
            /// Each FrameReport keeps its own unknown-field store, separate from the enclosing
            /// BattleReport's.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// All four members are required, so each is written even at its zero value. owner has no
        /// initialiser and is null on a new instance until it is set.
        /// </summary>
        [Serializable, ProtoContract(Name = @"MoveReport")]
        public class MoveReport : IExtensible
        {
            private string _owner;
            [ProtoMember(1, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            /// <summary>
            /// Stored as a bare int, so this class gives direction no range or set of allowed
            /// values.
            /// </summary>
            private int _direction;
            [ProtoMember(2, IsRequired = true, Name = @"direction", DataFormat = DataFormat.TwosComplement)]
            public int direction
            {
                get
                {
                    return this._direction;
                }
                set
                {
                    this._direction = value;
                }
            }

            /// <summary>
            /// state is likewise a bare int with no checks here.
            /// </summary>
            private int _state;
            [ProtoMember(3, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
            public int state
            {
                get
                {
                    return this._state;
                }
                set
                {
                    this._state = value;
                }
            }

            private double _x;
            [ProtoMember(4, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
            public double x
            {
                get
                {
                    return this._x;
                }
                set
                {
                    this._x = value;
                }
            }
            /// <summary>
            /// Unknown-field store for this message, used only through the IExtensible method below
            /// it.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Used both in BattleReport.unit and in ChangeFightUnitReport.unit, so any change to its
        /// tags or types affects both places.
        /// </summary>
        [Serializable, ProtoContract(Name = @"FightUnitReport")]
        public class FightUnitReport : IExtensible
        {

            /// <summary>
            /// id is a required string with no initialiser, so a new instance holds null until it
            /// is set.
            /// </summary>
            private string _id;
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
            public string id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            private double _x;
            [ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
            public double x
            {
                get
                {
                    return this._x;
                }
                set
                {
                    this._x = value;
                }
            }

            /// <summary>
            /// isClone is an int rather than a bool, so any int value is carried unchanged.
            /// </summary>
            private int _isClone;
            [ProtoMember(3, IsRequired = true, Name = @"isClone", DataFormat = DataFormat.TwosComplement)]
            public int isClone
            {
                get
                {
                    return this._isClone;
                }
                set
                {
                    this._isClone = value;
                }
            }

            /// <summary>
            /// Required bool: false is still written, as key 0x20 followed by 0x00.
            /// </summary>
            private bool _isAttack;
            [ProtoMember(4, IsRequired = true, Name = @"isAttack", DataFormat = DataFormat.Default)]
            public bool isAttack
            {
                get
                {
                    return this._isAttack;
                }
                set
                {
                    this._isAttack = value;
                }
            }

            private int _heroId;
            [ProtoMember(5, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
            public int heroId
            {
                get
                {
                    return this._heroId;
                }
                set
                {
                    this._heroId = value;
                }
            }

            /// <summary>
            /// maxHp and hp are stored independently, and nothing here keeps hp within 0..maxHp.
            /// </summary>
            private int _maxHp;
            [ProtoMember(6, IsRequired = true, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
            public int maxHp
            {
                get
                {
                    return this._maxHp;
                }
                set
                {
                    this._maxHp = value;
                }
            }

            /// <summary>
            /// Required, so an hp of 0 is written explicitly rather than left out.
            /// </summary>
            private int _hp;
            [ProtoMember(7, IsRequired = true, Name = @"hp", DataFormat = DataFormat.TwosComplement)]
            public int hp
            {
                get
                {
                    return this._hp;
                }
                set
                {
                    this._hp = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// All three members are required and are written on every serialization, including a type
        /// of 0.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ChangeBuffReport")]
        public class ChangeBuffReport : IExtensible
        {

            private int _id;
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            public int id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            /// <summary>
            /// owner has no initialiser, so it is null on a new instance until it is set.
            /// </summary>
            private string _owner;
            [ProtoMember(2, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            private int _type;
            [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            public int type
            {
                get
                {
                    return this._type;
                }
                set
                {
                    this._type = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Only id is required. Fields 2–7 are optional with a DefaultValue, so protobuf-net leaves
        /// a member out when it equals that default, and a reader that finds no such member keeps
        /// the initialiser. For example, damage 0 adds no bytes and reads back as 0, while damage 5
        /// is written as 0x10 0x05.
        /// </summary>
        [Serializable, ProtoContract(Name = @"BuffEffectReport")]
        public class BuffEffectReport : IExtensible
        {

            private string _id;
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
            public string id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            /// <summary>
            /// The initialiser matches the DefaultValue attribute; keeping the two equal makes a
            /// skipped field read back as the value it had when written.
            /// </summary>
            private int _damage = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int damage
            {
                get
                {
                    return this._damage;
                }
                set
                {
                    this._damage = value;
                }
            }

            /// <summary>
            /// Optional anger1: 0 is not written.
            /// </summary>
            private int _anger1 = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"anger1", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int anger1
            {
                get
                {
                    return this._anger1;
                }
                set
                {
                    this._anger1 = value;
                }
            }

            /// <summary>
            /// Optional buffId: 0 is not written and reads back as 0.
            /// </summary>
            private int _buffId = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int buffId
            {
                get
                {
                    return this._buffId;
                }
                set
                {
                    this._buffId = value;
                }
            }

            /// <summary>
            /// Optional double: 0.0 equals the default and is skipped on write.
            /// </summary>
            private double _x = default(double);
            [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(double))]
            public double x
            {
                get
                {
                    return this._x;
                }
                set
                {
                    this._x = value;
                }
            }

            /// <summary>
            /// Optional bool: only true is written; false is left out and comes back as false.
            /// </summary>
            private bool _isDead = default(bool);
            [ProtoMember(6, IsRequired = false, Name = @"isDead", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool isDead
            {
                get
                {
                    return this._isDead;
                }
                set
                {
                    this._isDead = value;
                }
            }

            /// <summary>
            /// Starts as string.Empty, matching DefaultValue(""), so an empty caster is not written
            /// and reads back as empty rather than null.
            /// </summary>
            private string _caster = string.Empty;
            [ProtoMember(7, IsRequired = false, Name = @"caster", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string caster
            {
                get
                {
                    return this._caster;
                }
                set
                {
                    this._caster = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Mixes encodings: id and type are required, unit is repeated, and buffId is optional with
        /// default 0.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ChangeFightUnitReport")]
        public class ChangeFightUnitReport : IExtensible
        {

            private string _id;
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
            public string id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            /// <summary>
            /// Required int, so a type of 0 is written explicitly.
            /// </summary>
            private int _type;
            [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            public int type
            {
                get
                {
                    return this._type;
                }
                set
                {
                    this._type = value;
                }
            }
            /// <summary>
            /// Repeated field 3 holds nested FightUnitReport messages, each length-delimited under
            /// key 0x1A ((3 &lt;&lt; 3) | 2 = 26). The getter-only list is appended to on read.
            /// </summary>
            [ProtoMember(3, Name = @"unit", DataFormat = DataFormat.Default)]
            public List<FightUnitReport> unit
            {
                get
                {
                    return this._unit;
                }
            }

            private readonly List<FightUnitReport> _unit = new List<FightUnitReport>();
            /// <summary>
            /// Optional: a buffId of 0 is not written, so a reader cannot tell 0 from absent.
            /// </summary>
            private int _buffId = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int buffId
            {
                get
                {
                    return this._buffId;
                }
                set
                {
                    this._buffId = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Three required fields, all written even at their zero values. owner starts as null on a
        /// new instance.
        /// </summary>
        [Serializable, ProtoContract(Name = @"InterruptedSkillReport")]
        public class InterruptedSkillReport : IExtensible
        {
            private string _owner;
            [ProtoMember(1, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            private int _skillId;
            [ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
            public int skillId
            {
                get
                {
                    return this._skillId;
                }
                set
                {
                    this._skillId = value;
                }
            }

            private int _round;
            [ProtoMember(3, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
            public int round
            {
                get
                {
                    return this._round;
                }
                set
                {
                    this._round = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// id, owner and round are all required; owner has no initialiser.
        /// </summary>
        [Serializable, ProtoContract(Name = @"SkillReport")]
        public class SkillReport : IExtensible
        {

            private int _id;
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            public int id
            {
                get
                {
                    return this._id;
                }
                set
                {
                    this._id = value;
                }
            }

            private string _owner;
            [ProtoMember(2, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            private int _round;
            [ProtoMember(3, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
            public int round
            {
                get
                {
                    return this._round;
                }
                set
                {
                    this._round = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Every member is optional with a default. An instance left at its initialisers and
        /// holding no extension data serializes to zero bytes.
        /// </summary>
        [Serializable, ProtoContract(Name = @"SkillMoveReport")]
        public class SkillMoveReport : IExtensible
        {
            private int _skillId = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int skillId
            {
                get
                {
                    return this._skillId;
                }
                set
                {
                    this._skillId = value;
                }
            }

            /// <summary>
            /// Starts as string.Empty, matching DefaultValue(""), so an empty owner is left out and
            /// reads back as empty, not null.
            /// </summary>
            private string _owner = string.Empty;
            [ProtoMember(2, IsRequired = false, Name = @"owner", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            /// <summary>
            /// Same empty-string default as owner: an empty moveTargetId is not written.
            /// </summary>
            private string _moveTargetId = string.Empty;
            [ProtoMember(3, IsRequired = false, Name = @"moveTargetId", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string moveTargetId
            {
                get
                {
                    return this._moveTargetId;
                }
                set
                {
                    this._moveTargetId = value;
                }
            }

            /// <summary>
            /// Optional double keyed as moveTagetX; 0.0 is skipped on write.
            /// </summary>
            private double _moveTagetX = default(double);
            [ProtoMember(4, IsRequired = false, Name = @"moveTagetX", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(double))]
            public double moveTagetX
            {
                get
                {
                    return this._moveTagetX;
                }
                set
                {
                    this._moveTagetX = value;
                }
            }

            /// <summary>
            /// Optional int: moveState 0 is not written.
            /// </summary>
            private int _moveState = default(int);
            [ProtoMember(5, IsRequired = false, Name = @"moveState", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int moveState
            {
                get
                {
                    return this._moveState;
                }
                set
                {
                    this._moveState = value;
                }
            }

            private double _x = default(double);
            [ProtoMember(6, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(double))]
            public double x
            {
                get
                {
                    return this._x;
                }
                set
                {
                    this._x = value;
                }
            }

            /// <summary>
            /// Optional round: 0 is not written and reads back as 0.
            /// </summary>
            private int _round = default(int);
            [ProtoMember(7, IsRequired = false, Name = @"round", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int round
            {
                get
                {
                    return this._round;
                }
                set
                {
                    this._round = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// All four members are required and written even at 0. owner starts as null on a new
        /// instance.
        /// </summary>
        [Serializable, ProtoContract(Name = @"SkillAddEnergyReport")]
        public class SkillAddEnergyReport : IExtensible
        {

            private int _skillId;
            [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
            public int skillId
            {
                get
                {
                    return this._skillId;
                }
                set
                {
                    this._skillId = value;
                }
            }

            private string _owner;
            [ProtoMember(2, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            /// <summary>
            /// Plain varint int: a negative addEnergy takes ten bytes on the wire.
            /// </summary>
            private int _addEnergy;
            [ProtoMember(3, IsRequired = true, Name = @"addEnergy", DataFormat = DataFormat.TwosComplement)]
            public int addEnergy
            {
                get
                {
                    return this._addEnergy;
                }
                set
                {
                    this._addEnergy = value;
                }
            }

            private int _round;
            [ProtoMember(4, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
            public int round
            {
                get
                {
                    return this._round;
                }
                set
                {
                    this._round = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// owner, skillId, selfDead and round are required; damages, hurtBacks and hpSteals are
        /// repeated; addEnergy is optional. The three lists are independent, and nothing here ties
        /// their lengths together.
        /// </summary>
        [Serializable, ProtoContract(Name = @"SkillDamageReport")]
        public class SkillDamageReport : IExtensible
        {
            private string _owner;
            [ProtoMember(1, IsRequired = true, Name = @"owner", DataFormat = DataFormat.Default)]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            private int _skillId;
            [ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
            public int skillId
            {
                get
                {
                    return this._skillId;
                }
                set
                {
                    this._skillId = value;
                }
            }
            /// <summary>
            /// Nested DamageReport messages, each length-delimited under key 0x1A ((3 &lt;&lt; 3) |
            /// 2 = 26) and appended on read.
            /// </summary>
            [ProtoMember(3, Name = @"damages", DataFormat = DataFormat.Default)]
            public List<DamageReport> damages
            {
                get
                {
                    return this._damages;
                }
            }

            private readonly List<DamageReport> _damages = new List<DamageReport>();
            /// <summary>
            /// IsPacked is not set, so each int carries its own key byte 0x20 ((4 &lt;&lt; 3) | 0 =
            /// 32). The values 1, 2, 3 cost six bytes.
            /// </summary>
            [ProtoMember(4, Name = @"hurtBacks", DataFormat = DataFormat.TwosComplement)]
            public List<int> hurtBacks
            {
                get
                {
                    return this._hurtBacks;
                }
            }

            private readonly List<int> _hurtBacks = new List<int>();
            /// <summary>
            /// Same unpacked layout under key 0x28 ((5 &lt;&lt; 3) | 0 = 40).
            /// </summary>
            [ProtoMember(5, Name = @"hpSteals", DataFormat = DataFormat.TwosComplement)]
            public List<int> hpSteals
            {
                get
                {
                    return this._hpSteals;
                }
            }

            private readonly List<int> _hpSteals = new List<int>();
            /// <summary>
            /// Required bool, written even when false.
            /// </summary>
            private bool _selfDead;
            [ProtoMember(6, IsRequired = true, Name = @"selfDead", DataFormat = DataFormat.Default)]
            public bool selfDead
            {
                get
                {
                    return this._selfDead;
                }
                set
                {
                    this._selfDead = value;
                }
            }

            private int _round;
            [ProtoMember(7, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
            public int round
            {
                get
                {
                    return this._round;
                }
                set
                {
                    this._round = value;
                }
            }

            /// <summary>
            /// Optional, unlike the required addEnergy in SkillAddEnergyReport: 0 is left out here.
            /// </summary>
            private int _addEnergy = default(int);
            [ProtoMember(8, IsRequired = false, Name = @"addEnergy", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int addEnergy
            {
                get
                {
                    return this._addEnergy;
                }
                set
                {
                    this._addEnergy = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// All six members are optional with defaults, so a DamageReport holding only a damage of 7
        /// is written as the two bytes 0x18 0x07.
        /// </summary>
        [Serializable, ProtoContract(Name = @"DamageReport")]
        public class DamageReport : IExtensible
        {
            /// <summary>
            /// Empty-string initialiser matching DefaultValue(""): an empty owner is skipped and
            /// reads back as empty.
            /// </summary>
            private string _owner = string.Empty;
            [ProtoMember(1, IsRequired = false, Name = @"owner", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string owner
            {
                get
                {
                    return this._owner;
                }
                set
                {
                    this._owner = value;
                }
            }

            private int _damageType = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"damageType", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int damageType
            {
                get
                {
                    return this._damageType;
                }
                set
                {
                    this._damageType = value;
                }
            }

            private int _damage = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int damage
            {
                get
                {
                    return this._damage;
                }
                set
                {
                    this._damage = value;
                }
            }

            /// <summary>
            /// Optional anger: 0 is not written.
            /// </summary>
            private int _anger = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"anger", DataFormat = DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int anger
            {
                get
                {
                    return this._anger;
                }
                set
                {
                    this._anger = value;
                }
            }

            private bool _isDead = default(bool);
            [ProtoMember(5, IsRequired = false, Name = @"isDead", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool isDead
            {
                get
                {
                    return this._isDead;
                }
                set
                {
                    this._isDead = value;
                }
            }

            /// <summary>
            /// Optional bool: only true is written.
            /// </summary>
            private bool _mainTarget = default(bool);
            [ProtoMember(6, IsRequired = false, Name = @"mainTarget", DataFormat = DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool mainTarget
            {
                get
                {
                    return this._mainTarget;
                }
                set
                {
                    this._mainTarget = value;
                }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
