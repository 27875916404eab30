/*
 * Defines protobuf-net message contracts. MessBase wraps a numeric ID and a raw byte payload,
 * ObjectID and PosStruct carry small integer identifiers and positions, and SingleDataPB is a
 * key/value pair that RewardListPB, LoyaltyDataPB, FundDataPB and FortressCoinDataPB build on. The
 * last three pair a player ID, plus an alliance ID in FundDataPB, with one SingleDataPB and an err
 * code. Every optional field carries a DefaultValue matching its initializer, so values equal to
 * the default are left off the wire and come back as that default when missing. Each class keeps
 * an extension object that carries unknown fields through.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

namespace tutorial
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MessBase")]
    public class MessBase : global::ProtoBuf.IExtensible
    {
        private uint _MessID;
        /// <summary>
        /// Both MessBase members are IsRequired, so they are written even when MessID is 0, unlike
        /// the optional fields in the other classes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MessID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MessID
        {
            get { return _MessID; }
            set { _MessID = value; }
        }
        /// <summary>
        /// The payload stays as raw bytes; nothing in this class says which message type they hold.
        /// </summary>
        private byte[] _Data;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        /// <summary>
        /// Holds fields not declared here so they can be written back unchanged; every class below
        /// repeats this pattern.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ObjectID")]
    public class ObjectID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three IDs default to 0, so an ObjectID holding only zeros encodes to no bytes.
        /// </summary>
        private int _ObjectID_CD;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ObjectID_CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ObjectID_CD
        {
            get { return _ObjectID_CD; }
            set { _ObjectID_CD = value; }
        }
        private int _PrivateID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"PrivateID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PrivateID
        {
            get { return _PrivateID; }
            set { _PrivateID = value; }
        }
        private int _EntityID;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"EntityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int EntityID
        {
            get { return _EntityID; }
            set { _EntityID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PosStruct")]
    public class PosStruct : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike most fields here, PosStruct members default to -1: an explicit 0 is written,
        /// while -1 is omitted and a missing field decodes as -1.
        /// </summary>
        private int _kingdom = -1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int kingdom
        {
            get { return _kingdom; }
            set { _kingdom = value; }
        }

        private int _x = -1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y = -1;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SingleDataPB")]
    public class SingleDataPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Key and value both default to 0, so a pair of zeros serializes as empty and still
        /// decodes to 0 and 0.
        /// </summary>
        private int _key;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RewardListPB")]
    public class RewardListPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// cate is optional with a default of 0, so a RewardListPB with cate 0 and no rewards
        /// encodes to zero bytes.
        /// </summary>
        private int _cate;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cate
        {
            get { return _cate; }
            set { _cate = value; }
        }
        /// <summary>
        /// A read-only list: protobuf-net appends each decoded reward entry to it, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SingleDataPB> _reward = new global::System.Collections.Generic.List<SingleDataPB>();
        [global::ProtoBuf.ProtoMember(2, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleDataPB> reward
        {
            get { return _reward; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoyaltyDataPB")]
    public class LoyaltyDataPB : global::ProtoBuf.IExtensible
    {
        private int _playerID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        /// <summary>
        /// A nested message whose DefaultValue is null: an unset reference is not written, and a
        /// message without field 2 leaves it null, so reading it needs a null check.
        /// </summary>
        private SingleDataPB _loyaltyData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"loyaltyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public SingleDataPB loyaltyData
        {
            get { return _loyaltyData; }
            set { _loyaltyData = value; }
        }
        /// <summary>
        /// err is 0 by default and is then not written; any nonzero value is sent.
        /// </summary>
        private int _err;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FundDataPB")]
    public class FundDataPB : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// FundDataPB puts allianceID first, so here playerID is field 2 and the SingleDataPB is
        /// field 3, not field 2 as in LoyaltyDataPB; bytes of one type do not decode correctly as
        /// the other.
        /// </summary>
        private int _allianceID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"allianceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int allianceID
        {
            get { return _allianceID; }
            set { _allianceID = value; }
        }
        private int _playerID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        private SingleDataPB _fundData;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"fundData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public SingleDataPB fundData
        {
            get { return _fundData; }
            set { _fundData = value; }
        }
        private int _err;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// FortressCoinDataPB uses the same field numbers and types as LoyaltyDataPB, so the wire bytes
    /// of one decode as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FortressCoinDataPB")]
    public class FortressCoinDataPB : global::ProtoBuf.IExtensible
    {
        private int _playerID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int playerID
        {
            get { return _playerID; }
            set { _playerID = value; }
        }
        /// <summary>
        /// As in LoyaltyDataPB, an absent field leaves this null rather than an empty SingleDataPB.
        /// </summary>
        private SingleDataPB _fortressCoinData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fortressCoinData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public SingleDataPB fortressCoinData
        {
            get { return _fortressCoinData; }
            set { _fortressCoinData = value; }
        }
        private int _err;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
