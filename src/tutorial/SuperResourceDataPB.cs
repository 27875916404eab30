/*
 * Declares the protobuf-net message for one entry carried in SuperResourceListPB, with fifteen
 * tagged fields. Scalars cover counters, a bool flag and a string stamp. Nested messages bring in
 * a PosStruct, an ObjectID and a GatherDataPB, and two repeated fields hold TroopDataInfoPB and
 * FortressArmyDataPB entries. Tags 1 to 13 carry the same wire types as in TurretDataPB, but tags
 * 14 and 15 do not. Bytes holding those tags from one type therefore do not fit the other.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"SuperResourceDataPB")]
  [global::System.Serializable]
  public class SuperResourceDataPB : global::ProtoBuf.IExtensible
  {

    private int _err;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }

    private int _superResourceID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"superResourceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int superResourceID
    {
      get { return _superResourceID; }
      set { _superResourceID = value; }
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
    /// Never null. An empty list writes no tag 4 entries, and decoding appends to whatever the list
    /// already holds.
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
    /// A bool in Default format goes out as a one-byte varint, and only when true, since false is
    /// the declared default.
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

    private PosStruct _point;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PosStruct point
    {
      get { return _point; }
      set { _point = value; }
    }

    /// <summary>
    /// The initializer and the DefaultValue carry the same string, so an unset or absent field
    /// yields that value and it is not written. A null value here is also not written.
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
    /// A plain int32 varint. Negative values are legal but encode in ten bytes.
    /// </summary>
    private int _leftTime;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }

    private int _cate;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cate
    {
      get { return _cate; }
      set { _cate = value; }
    }

    private int _blockID;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"blockID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int blockID
    {
      get { return _blockID; }
      set { _blockID = value; }
    }

    private ObjectID _cityID;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ObjectID cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }

    /// <summary>
    /// A nested message that defaults to null. Decoding input without tag 14 leaves it null rather
    /// than creating an empty GatherDataPB.
    /// </summary>
    private GatherDataPB _gatherData;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"gatherData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GatherDataPB gatherData
    {
      get { return _gatherData; }
      set { _gatherData = value; }
    }

    /// <summary>
    /// Reuses FortressArmyDataPB as the element type, so every field of that message, its troop
    /// lists included, sits two levels deep here. The getter-only list is filled in place when
    /// decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FortressArmyDataPB> _armyData = new global::System.Collections.Generic.List<FortressArmyDataPB>();
    [global::ProtoBuf.ProtoMember(15, Name=@"armyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FortressArmyDataPB> armyData
    {
      get { return _armyData; }
    }
    /// <summary>
    /// Unrecognized tags land here and go back out on re-encode. This lets a peer with a newer
    /// schema add fields without this class losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
