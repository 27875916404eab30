/*
 * Protobuf-net message with a PosStruct at tag 1, a repeated BlockDataPB list at tag 2 and an int
 * err at tag 3.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"MapDataPB")]
	public class MapDataPB : IExtensible
	{
		public MapDataPB() {}
		
		private PosStruct _point;
		[ProtoMember(1, IsRequired = false, Name=@"point", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct point
		{
			get { return _point; }
			set { _point = value; }
		}
		
		/// <summary>
		/// Each BlockDataPB is written as its own length-prefixed submessage under tag 2; the list
		/// has no setter, so callers fill it through Add rather than by assigning a new list.
		/// </summary>
		private readonly List<BlockDataPB> _blockData = new List<BlockDataPB>();
		[ProtoMember(2, Name=@"blockData", DataFormat = DataFormat.Default)]
		public List<BlockDataPB> blockData
		{
			get { return _blockData; }
		}
		
		private int _err;
		[ProtoMember(3, IsRequired = false, Name=@"err", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
