/*
 * Protobuf-net message with seven optional fields under tags 1 to 7: two bools, two ints, two
 * PosStruct and an ObjectID. Every field left at its default of false, 0 or null is dropped from
 * the output, so an instance with nothing set serializes to no bytes apart from any extension
 * data.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"MoveCityPB")]
	public class MoveCityPB : IExtensible
	{
		public MoveCityPB() {}
		
		private bool _randMove;
		[ProtoMember(1, IsRequired = false, Name=@"randMove", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool randMove
		{
			get { return _randMove; }
			set { _randMove = value; }
		}
		
		private PosStruct _target;
		[ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct target
		{
			get { return _target; }
			set { _target = value; }
		}
		
		private PosStruct _out;
		[ProtoMember(3, IsRequired = false, Name=@"out", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct @out
		{
			get { return _out; }
			set { _out = value; }
		}
		
		private ObjectID _cityID;
		[ProtoMember(4, IsRequired = false, Name=@"cityID", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		
		private int _err;
		[ProtoMember(5, IsRequired = false, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		
		private bool _sysMove;
		[ProtoMember(6, IsRequired = false, Name=@"sysMove", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool sysMove
		{
			get { return _sysMove; }
			set { _sysMove = value; }
		}
		
		/// <summary>
		/// Tag 7 is the last field in use; a new field needs tag 8 or higher, since reusing a tag
		/// would make old and new peers misread each other's data.
		/// </summary>
		private int _changeCityXYID;
		[ProtoMember(7, IsRequired = false, Name=@"changeCityXYID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int changeCityXYID
		{
			get { return _changeCityXYID; }
			set { _changeCityXYID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
