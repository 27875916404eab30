/*
 * Carries one protobuf message through protobuf-net with nine optional members: an army
 * identifier, two positions, two flags, an error code, a queue identifier, a shop identifier and
 * an item count. Each public property wraps a private field and is bound to a fixed wire tag, and
 * protobuf-net reads and writes those properties directly, so the class only stores data. A member
 * equal to its DefaultValue is not written, so a zero int, a false bool or a null position is
 * absent from the bytes and reads back as that same default.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"BackCityArmyPB")]
	[global::System.Serializable]
	public class BackCityArmyPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Left null until protobuf-net calls GetExtensionObject with createIfMissing set; it then
		/// holds tags this contract does not declare, so re-serializing an object that was read
		/// keeps them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		private int _armyID;
		/// <summary>
		/// The tag number, not the property name or its place in the class, identifies the member
		/// on the wire, so changing 1 here would make bytes already stored or sent decode into the
		/// wrong member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		private PosStruct _target;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PosStruct target
		{
			get { return _target; }
			set { _target = value; }
		}
		private PosStruct _out;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"out", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PosStruct @out
		{
			get { return _out; }
			set { _out = value; }
		}
		private bool _useItem;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"useItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool useItem
		{
			get { return _useItem; }
			set { _useItem = value; }
		}
		private int _err;
		/// <summary>
		/// TwosComplement writes a plain varint, so a zero error code costs nothing, while any
		/// negative value is sign-extended and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		private int _queueID;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"queueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int queueID
		{
			get { return _queueID; }
			set { _queueID = value; }
		}
		private bool _buy;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool buy
		{
			get { return _buy; }
			set { _buy = value; }
		}
		private int _shopID;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"shopID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopID
		{
			get { return _shopID; }
			set { _shopID = value; }
		}
		private int _itemCount;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemCount
		{
			get { return _itemCount; }
			set { _itemCount = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
