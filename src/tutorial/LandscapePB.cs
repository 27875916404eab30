/*
 * Declares a small protobuf-net message of four optional integers at tags 1 to 4, with nothing
 * nested and no lists. Each integer encodes as a varint and is dropped from the output when it
 * equals zero, its declared default. An all-zero instance with no stored extension fields
 * therefore serializes to no bytes at all.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"LandscapePB")]
  [global::System.Serializable]
  public class LandscapePB : global::ProtoBuf.IExtensible
  {

    private int _err;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }

    private int _LandscapeType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LandscapeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int LandscapeType
    {
      get { return _LandscapeType; }
      set { _LandscapeType = value; }
    }

    private int _TypeKind;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TypeKind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int TypeKind
    {
      get { return _TypeKind; }
      set { _TypeKind = value; }
    }

    /// <summary>
    /// Although it is held as an int, any value is accepted. A receiver sees 0 both when the sender
    /// wrote 0 and when the sender left the field out.
    /// </summary>
    private int _CanStationed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CanStationed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CanStationed
    {
      get { return _CanStationed; }
      set { _CanStationed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
