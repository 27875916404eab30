/*
 * Declares a protobuf-net message that carries a repeated list of TurretDataPB entries between two
 * optional integers at tags 1 and 3.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"TurretListPB")]
  [global::System.Serializable]
  public class TurretListPB : global::ProtoBuf.IExtensible
  {

    private int _err;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }

    /// <summary>
    /// Created once and exposed without a setter, so callers add to the list rather than replace
    /// it, and the deserializer fills it in place. One tag 2 record is written per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TurretDataPB> _turretList = new global::System.Collections.Generic.List<TurretDataPB>();
    [global::ProtoBuf.ProtoMember(2, Name=@"turretList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TurretDataPB> turretList
    {
      get { return _turretList; }
    }

    /// <summary>
    /// An absent field and an explicit zero both decode to zero, since zero is the default and is
    /// omitted.
    /// </summary>
    private int _curTurretMaxID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curTurretMaxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curTurretMaxID
    {
      get { return _curTurretMaxID; }
      set { _curTurretMaxID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
