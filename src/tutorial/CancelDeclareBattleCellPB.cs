/*
 * Protobuf-net message with two ints and a bool under tags 1 to 3; it is also the element type of
 * the repeated list in CancelDeclareBattlePB.
 */
using System;
using ProtoBuf;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"CancelDeclareBattleCellPB")]
	public class CancelDeclareBattleCellPB : IExtensible
	{
		public CancelDeclareBattleCellPB() {}
		
		private int _declareID;
		[ProtoMember(1, IsRequired = false, Name=@"declareID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int declareID
		{
			get { return _declareID; }
			set { _declareID = value; }
		}
		
		private int _atkPlayerID;
		[ProtoMember(2, IsRequired = false, Name=@"atkPlayerID", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int atkPlayerID
		{
			get { return _atkPlayerID; }
			set { _atkPlayerID = value; }
		}
		
		private bool _isSingle;
		/// <summary>
		/// A bool left at false is omitted when serializing, so a reader cannot tell false from
		/// absent.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"isSingle", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isSingle
		{
			get { return _isSingle; }
			set { _isSingle = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare; GetExtensionObject creates it
		/// lazily when createIfMissing is true, and those fields are written back out when the
		/// object is serialized again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
