/*
 * Wraps a single repeated list of positions (tag 1) as a protobuf-net message; decoded items are
 * appended to the list the object already owns.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"PlayerPointPB")]
	[global::System.Serializable]
	public class PlayerPointPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// No setter is needed because protobuf-net fills this existing list; an empty list writes
		/// no bytes at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PosStruct> _pointList = new global::System.Collections.Generic.List<PosStruct>();
		[global::ProtoBuf.ProtoMember(1, Name = @"pointList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PosStruct> pointList
		{
			get { return _pointList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
