/*
 * Links an index (tag 1) to a position (tag 2) as one protobuf-net message, and appears as an item
 * in the otherBlockList of the block message.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"OtherBlockListPB")]
	[global::System.Serializable]
	public class OtherBlockListPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		private int _index;
		/// <summary>
		/// A zero index matches the DefaultValue, so it is not written and reads back as zero from
		/// the field's default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private PosStruct _otherPoint;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"otherPoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PosStruct otherPoint
		{
			get { return _otherPoint; }
			set { _otherPoint = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
