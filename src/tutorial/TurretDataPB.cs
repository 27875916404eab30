/*
 * Declares the protobuf-net message for one entry of TurretListPB, with sixteen tagged fields in
 * all. Most are optional ints encoded as varints. Tag 6 is a bool, tag 9 a string stamp, tags 8
 * and 13 nested PosStruct and ObjectID messages, and tag 4 a repeated TroopDataInfoPB list. Tags 1
 * to 13 repeat the wire types used by SuperResourceDataPB, while tags 14 to 16 here are plain
 * ints. Every optional member equal to its declared default is left out when encoding.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"TurretDataPB")]
  [global::System.Serializable]
  public class TurretDataPB : global::ProtoBuf.IExtensible
  {

    private int _err;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }

    private int _turretID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"turretID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int turretID
    {
      get { return _turretID; }
      set { _turretID = value; }
    }

    private int _owner;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int owner
    {
      get { return _owner; }
      set { _owner = value; }
    }

    /// <summary>
    /// Readonly and never null. Decoding adds the received TroopDataInfoPB items to it, so reusing
    /// an instance to decode a second message appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _npcTroopList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
    [global::ProtoBuf.ProtoMember(4, Name=@"npcTroopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TroopDataInfoPB> npcTroopList
    {
      get { return _npcTroopList; }
    }

    private int _lv;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }

    /// <summary>
    /// Encoded as varint 1 when true. False matches the default and is omitted, so a receiver
    /// cannot tell an explicit false from an absent field.
    /// </summary>
    private bool _isInvestigate;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isInvestigate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isInvestigate
    {
      get { return _isInvestigate; }
      set { _isInvestigate = value; }
    }

    private int _cost;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    /// <summary>
    /// Null by default and written only when set. Code reading a decoded message must expect null
    /// when tag 8 was not present.
    /// </summary>
    private PosStruct _point;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PosStruct point
    {
      get { return _point; }
      set { _point = value; }
    }

    /// <summary>
    /// The initializer repeats the DefaultValue string, so the in-memory default and the decode
    /// default agree. A sender holding exactly this string writes nothing for tag 9.
    /// </summary>
    private string _birthDate = "1970-01-01 00:00:00";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"birthDate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("1970-01-01 00:00:00")]
    public string birthDate
    {
      get { return _birthDate; }
      set { _birthDate = value; }
    }

    /// <summary>
    /// A signed varint: values 0 to 127 need one byte, larger ones need more, and any negative
    /// value needs ten.
    /// </summary>
    private int _leftTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }

    private int _range;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int range
    {
      get { return _range; }
      set { _range = value; }
    }

    private int _blockID;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"blockID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int blockID
    {
      get { return _blockID; }
      set { _blockID = value; }
    }

    /// <summary>
    /// A nested ObjectID, written length-prefixed when present. Null is the default, and a null
    /// value means tag 13 is not written.
    /// </summary>
    private ObjectID _cityID;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ObjectID cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }

    /// <summary>
    /// Tags 14 to 16 are ints here, whereas tag 14 in SuperResourceDataPB is a nested message. A
    /// tag 14 written by one type therefore does not decode as the other.
    /// </summary>
    private int _destoryAllianceID;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"destoryAllianceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int destoryAllianceID
    {
      get { return _destoryAllianceID; }
      set { _destoryAllianceID = value; }
    }

    private int _costType;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int costType
    {
      get { return _costType; }
      set { _costType = value; }
    }

    private int _MailMessageType;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"MailMessageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int MailMessageType
    {
      get { return _MailMessageType; }
      set { _MailMessageType = value; }
    }
    /// <summary>
    /// Collects tags this class does not declare, so they are written back unchanged on re-encode.
    /// The object is created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
