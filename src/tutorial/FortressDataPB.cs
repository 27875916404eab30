/*
 * Declares the protobuf-net message for one record of this kind. It holds integer counters and
 * flags, a position and a city reference as nested messages, a timestamp-like string, and a
 * repeated list of FortressArmyDataPB entries. Every scalar member is optional with a declared
 * default, so senders omit values equal to it and receivers fall back to it. Tags from a newer
 * schema that this class does not know are kept in the extension object and written out again on
 * re-serialization.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"FortressDataPB")]
  [global::System.Serializable]
  public class FortressDataPB : global::ProtoBuf.IExtensible
  {

    private int _err;
    /// <summary>
    /// TwosComplement encodes the int as a raw varint. Values 0 to 127 take one byte, but any
    /// negative value takes ten, because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }

    private int _FortressLv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FortressLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int FortressLv
    {
      get { return _FortressLv; }
      set { _FortressLv = value; }
    }

    private int _curExp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curExp
    {
      get { return _curExp; }
      set { _curExp = value; }
    }

    /// <summary>
    /// A nested message whose default is null: when it is unset, nothing is written. A receiver
    /// whose input lacks tag 4 leaves this null, so readers must check before use.
    /// </summary>
    private PosStruct _point;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PosStruct point
    {
      get { return _point; }
      set { _point = value; }
    }

    private int _blockID;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"blockID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int blockID
    {
      get { return _blockID; }
      set { _blockID = value; }
    }

    /// <summary>
    /// Each FortressArmyDataPB is written as its own length-delimited tag 6 entry, and list order
    /// is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FortressArmyDataPB> _fortressArmyData = new global::System.Collections.Generic.List<FortressArmyDataPB>();
    [global::ProtoBuf.ProtoMember(6, Name=@"fortressArmyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FortressArmyDataPB> fortressArmyData
    {
      get { return _fortressArmyData; }
    }

    private int _CurDefenseValue;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"CurDefenseValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CurDefenseValue
    {
      get { return _CurDefenseValue; }
      set { _CurDefenseValue = value; }
    }

    private int _State;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int State
    {
      get { return _State; }
      set { _State = value; }
    }

    private int _AlianceID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"AlianceID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int AlianceID
    {
      get { return _AlianceID; }
      set { _AlianceID = value; }
    }

    /// <summary>
    /// The field initializer matches the DefaultValue string exactly. That keeps a freshly built
    /// object and a decoded message without tag 10 identical, and it means this value is never
    /// sent. Changing one without the other would make the two disagree.
    /// </summary>
    private string _SendDailyWelfareTime = "0000-00-00 00:00:00";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"SendDailyWelfareTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("0000-00-00 00:00:00")]
    public string SendDailyWelfareTime
    {
      get { return _SendDailyWelfareTime; }
      set { _SendDailyWelfareTime = value; }
    }

    private int _IsBuild;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"IsBuild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int IsBuild
    {
      get { return _IsBuild; }
      set { _IsBuild = value; }
    }

    private int _cost;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    /// <summary>
    /// This cityID sits at tag 13, while FortressArmyDataPB carries its cityID at tag 4. Tag
    /// numbers are scoped per message, so the same property name need not share a number.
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
    /// Holds fields whose tags this class does not declare, so they survive a decode and re-encode
    /// round trip. The object is created lazily, only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
