/*
 * Declares a protobuf-net message that wraps a repeated list of SuperResourceDataPB entries,
 * placed between two optional integer fields at tags 1 and 3.
 */
namespace tutorial
{
  [global::ProtoBuf.ProtoContract(Name=@"SuperResourceListPB")]
  [global::System.Serializable]
  public class SuperResourceListPB : global::ProtoBuf.IExtensible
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
    /// Each element becomes its own length-prefixed tag 2 record, in list order. The list is
    /// created once and filled in place, so it is empty, not null, when no entries arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SuperResourceDataPB> _superResourceList = new global::System.Collections.Generic.List<SuperResourceDataPB>();
    [global::ProtoBuf.ProtoMember(2, Name=@"superResourceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SuperResourceDataPB> superResourceList
    {
      get { return _superResourceList; }
    }

    /// <summary>
    /// Zero is both the default and what a missing tag 3 decodes to.
    /// </summary>
    private int _curSuperResourceMaxID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curSuperResourceMaxID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curSuperResourceMaxID
    {
      get { return _curSuperResourceMaxID; }
      set { _curSuperResourceMaxID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
