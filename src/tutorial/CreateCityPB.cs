/*
 * Protobuf-net message pairing an int err with a PosStruct and an ObjectID under tags 1 to 3; a
 * null nested message is omitted from the output.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"CreateCityPB")]
	public class CreateCityPB : IExtensible
	{
		public CreateCityPB() {}
		
		/// <summary>
		/// Tag 1 has a default of 0, so an err of 0 is never written, and a zero value and a
		/// missing field read back the same.
		/// </summary>
		private int _err;
		[ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		
		private PosStruct _point;
		[ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct point
		{
			get { return _point; }
			set { _point = value; }
		}
		
		private ObjectID _city;
		[ProtoMember(3, IsRequired = false, Name=@"city", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ObjectID city
		{
			get { return _city; }
			set { _city = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
