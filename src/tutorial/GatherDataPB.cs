/*
 * Protobuf-net message nesting an ArmyInfoDataPB, two PosStruct points and a TimeInfoPB alongside
 * three ints under tags 1 to 7. Each nested reference stays null after reading unless its tag
 * appears in the stream, so code reading armyInfo, resourcePoint, homePoint or timeInfo needs a
 * null check. Each int reads back as 0 when it is absent.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"GatherDataPB")]
	public class GatherDataPB : IExtensible
	{
		public GatherDataPB() {}
		
		private ArmyInfoDataPB _armyInfo;
		[ProtoMember(1, IsRequired = false, Name=@"armyInfo", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public ArmyInfoDataPB armyInfo
		{
			get { return _armyInfo; }
			set { _armyInfo = value; }
		}
		
		private int _gatherSpeed;
		[ProtoMember(2, IsRequired = false, Name=@"gatherSpeed", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gatherSpeed
		{
			get { return _gatherSpeed; }
			set { _gatherSpeed = value; }
		}
		
		private int _resource;
		[ProtoMember(3, IsRequired = false, Name=@"resource", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int resource
		{
			get { return _resource; }
			set { _resource = value; }
		}
		
		private int _maxGather;
		[ProtoMember(4, IsRequired = false, Name=@"maxGather", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int maxGather
		{
			get { return _maxGather; }
			set { _maxGather = value; }
		}
		
		/// <summary>
		/// resourcePoint and homePoint are both PosStruct and differ only by tag, 5 versus 6;
		/// swapping the numbers would swap the two points for any peer still using the old tags.
		/// </summary>
		private PosStruct _resourcePoint;
		[ProtoMember(5, IsRequired = false, Name=@"resourcePoint", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct resourcePoint
		{
			get { return _resourcePoint; }
			set { _resourcePoint = value; }
		}
		
		private PosStruct _homePoint;
		[ProtoMember(6, IsRequired = false, Name=@"homePoint", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public PosStruct homePoint
		{
			get { return _homePoint; }
			set { _homePoint = value; }
		}
		
		private TimeInfoPB _timeInfo;
		[ProtoMember(7, IsRequired = false, Name=@"timeInfo", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(null)]
		public TimeInfoPB timeInfo
		{
			get { return _timeInfo; }
			set { _timeInfo = value; }
		}
		
		/// <summary>
		/// Unknown tags read from a sender whose schema has more fields are stored here and written
		/// back out, so forwarding this message does not drop them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
