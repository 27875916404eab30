/*
 * Declares a protobuf-net message with two integer identifiers, two repeated lists of
 * TroopDataInfoPB entries and two optional ObjectID references. FortressDataPB and
 * SuperResourceDataPB embed it as a repeated element, so any field added here also travels inside
 * those messages. Each field is identified on the wire by its tag number, not its property name.
 * Renumbering a field therefore breaks exchange with any peer built from the old schema.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"FortressArmyDataPB")]
  [global::System.Serializable]
  public class FortressArmyDataPB : global::ProtoBuf.IExtensible
  {

    private int _playerID;

    /// <summary>
    /// Written as a plain varint. Zero equals the declared default and is left out of the output,
    /// so an absent field and an explicit zero read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerID
    {
      get { return _playerID; }
      set { _playerID = value; }
    }

    private int _armyID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int armyID
    {
      get { return _armyID; }
      set { _armyID = value; }
    }

    /// <summary>
    /// Get-only and created up front, so this list is never null. The deserializer adds decoded
    /// items to this same instance, reading one length-prefixed entry per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _troopList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
    /// <summary>
    /// 部队列表
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TroopDataInfoPB> troopList
    {
      get { return _troopList; }
    }

    private ObjectID _cityID;
    /// <summary>
    /// 出征城池ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ObjectID cityID
    {
      get { return _cityID; }
      set { _cityID = value; }
    }

    private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _troopDataList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
    /// <summary>
    /// 部队状态
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"troopDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TroopDataInfoPB> troopDataList
    {
      get { return _troopDataList; }
    }

    private ObjectID _heroID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ObjectID heroID
    {
      get { return _heroID; }
      set { _heroID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
