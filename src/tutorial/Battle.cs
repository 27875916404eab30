/*
 * Defines protobuf-net message contracts for battle events, buff properties and icon lists. Each
 * class is a plain property bag whose members carry a ProtoMember tag number, a wire encoding and
 * a default value. A serializer reads these attributes to turn an instance into protobuf bytes and
 * back; the classes hold no logic and call nothing on each other. Nesting runs one way only:
 * BuffPropertyListPB holds BuffPropertyDataPB items, which hold AddPropertyPB items, and
 * MarchIconListPB holds MarchIconPB items. Every class keeps an extension slot, so fields that a
 * decoder does not declare are kept after a read and written out again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace tutorial
{
	/// <summary>
	/// Four unsigned varint fields on tags 1 to 4. A field equal to 0 matches its DefaultValue and
	/// is left off the wire, so a decoded 0 can mean either that 0 was sent or that nothing was
	/// sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BufferReleaseInfo")]
	public class BufferReleaseInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing field. The wire names this field only by tag 1, so the Name string plays no part
		/// in matching fields during decoding.
		/// </summary>
		private uint _PlayerUID;
		/// <summary>
		/// Tag 1 with TwosComplement is written as key byte (1&lt;&lt;3)|0 = 8, followed by a
		/// varint. For example, a PlayerUID of 300 takes two varint bytes, 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		private uint _BufferID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"BufferID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferID
		{
			get { return _BufferID; }
			set { _BufferID = value; }
		}
		private uint _BufferUniqueID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"BufferUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferUniqueID
		{
			get { return _BufferUniqueID; }
			set { _BufferUniqueID = value; }
		}
		/// <summary>
		/// Tag 4 is the only field here beyond what BufferResultInfo declares; the first three
		/// share the same tags, names and types.
		/// </summary>
		private uint _TarPlayerUID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"TarPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TarPlayerUID
		{
			get { return _TarPlayerUID; }
			set { _TarPlayerUID = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare, so protobuf-net can write them back
		/// out. It stays null until the library asks for it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member, reachable only through the interface.
		/// Extensible.GetExtensionObject creates the store in the ref field on first demand;
		/// otherwise it returns whatever the field already holds.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same first three tags as BufferReleaseInfo, with no target field. If a BufferReleaseInfo
	/// payload is read as this type, its tag 4 goes into the extension slot instead of causing a
	/// failure.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BufferResultInfo")]
	public class BufferResultInfo : global::ProtoBuf.IExtensible
	{
		private uint _PlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		private uint _BufferID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"BufferID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferID
		{
			get { return _BufferID; }
			set { _BufferID = value; }
		}
		private uint _BufferUniqueID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"BufferUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferUniqueID
		{
			get { return _BufferUniqueID; }
			set { _BufferUniqueID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Unlike the two messages above, BufferID, BufferType and BufferValue are signed int.
	/// TwosComplement writes a negative int as a ten-byte varint, so a BufferValue of -1 costs ten
	/// bytes after its key, while 1 costs one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OneBufferResultInfo")]
	public class OneBufferResultInfo : global::ProtoBuf.IExtensible
	{
		private uint _BufferedPlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"BufferedPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferedPlayerUID
		{
			get { return _BufferedPlayerUID; }
			set { _BufferedPlayerUID = value; }
		}
		/// <summary>
		/// Tag 2 is int here, while the same-named member in the other buffer messages is uint.
		/// Both use the varint wire type, so bytes written by one read correctly as the other for
		/// values from 0 to int.MaxValue.
		/// </summary>
		private int _BufferID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"BufferID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BufferID
		{
			get { return _BufferID; }
			set { _BufferID = value; }
		}
		private uint _BufferUID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"BufferUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BufferUID
		{
			get { return _BufferUID; }
			set { _BufferUID = value; }
		}
		private int _BufferType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"BufferType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BufferType
		{
			get { return _BufferType; }
			set { _BufferType = value; }
		}
		private int _BufferValue;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"BufferValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int BufferValue
		{
			get { return _BufferValue; }
			set { _BufferValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Single-field message. When DiePlayerUID is 0 and there is no extension data, nothing is
	/// written and the encoded message is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DieInfo")]
	public class DieInfo : global::ProtoBuf.IExtensible
	{
		private uint _DiePlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"DiePlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint DiePlayerUID
		{
			get { return _DiePlayerUID; }
			set { _DiePlayerUID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an unsigned target id on tag 1 with a signed change amount on tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AngryInfo")]
	public class AngryInfo : global::ProtoBuf.IExtensible
	{
		private uint _TarPlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"TarPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TarPlayerUID
		{
			get { return _TarPlayerUID; }
			set { _TarPlayerUID = value; }
		}
		/// <summary>
		/// Signed, so the amount may be negative. A value of -5 is written as ten varint bytes
		/// under TwosComplement, not as the single byte a zig-zag encoding would give.
		/// </summary>
		private int _AngryChangeValue;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"AngryChangeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int AngryChangeValue
		{
			get { return _AngryChangeValue; }
			set { _AngryChangeValue = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a player id plus two float coordinates. Only x and z are declared; there is no third
	/// axis field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SummonObjApear")]
	public class SummonObjApear : global::ProtoBuf.IExtensible
	{
		private uint _PlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		/// <summary>
		/// FixedSize float uses wire type 5: key byte (2&lt;&lt;3)|5 = 21, then four IEEE 754 bytes
		/// whatever the value. A value of 0 matches the default and is skipped.
		/// </summary>
		private float _Apear_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Apear_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Apear_x
		{
			get { return _Apear_x; }
			set { _Apear_x = value; }
		}
		private float _Apear_z;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Apear_z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Apear_z
		{
			get { return _Apear_z; }
			set { _Apear_z = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two unsigned ids, a start point on x and z as fixed four-byte floats, and a signed MoveType
	/// varint on tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MoveStartInfo")]
	public class MoveStartInfo : global::ProtoBuf.IExtensible
	{
		private uint _PlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		private uint _TarPlayerUID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"TarPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TarPlayerUID
		{
			get { return _TarPlayerUID; }
			set { _TarPlayerUID = value; }
		}
		private float _Start_x;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Start_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Start_x
		{
			get { return _Start_x; }
			set { _Start_x = value; }
		}
		private float _Start_z;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Start_z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float Start_z
		{
			get { return _Start_z; }
			set { _Start_z = value; }
		}
		/// <summary>
		/// A MoveType of 0 matches the default and is not sent, so a reader cannot tell type 0 from
		/// an absent field.
		/// </summary>
		private int _MoveType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"MoveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int MoveType
		{
			get { return _MoveType; }
			set { _MoveType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Uses the same x/z float layout as MoveStartInfo, but on tags 2 and 3 because there is no
	/// target id ahead of them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MoveEndInfo")]
	public class MoveEndInfo : global::ProtoBuf.IExtensible
	{
		private uint _PlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		private float _End_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"End_x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float End_x
		{
			get { return _End_x; }
			set { _End_x = value; }
		}
		private float _End_z;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"End_z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float End_z
		{
			get { return _End_z; }
			set { _End_z = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same tags and types as the first two fields of MoveStartInfo. A MoveStartInfo payload
	/// therefore decodes as this type, with its tags 3 to 5 going into the extension slot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MoveTarChanged")]
	public class MoveTarChanged : global::ProtoBuf.IExtensible
	{
		private uint _PlayerUID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"PlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint PlayerUID
		{
			get { return _PlayerUID; }
			set { _PlayerUID = value; }
		}
		private uint _TarPlayerUID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"TarPlayerUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint TarPlayerUID
		{
			get { return _TarPlayerUID; }
			set { _TarPlayerUID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One property entry: an int id on tag 1 and a fixed-size float on tag 2. In this code it
	/// appears only as an element of BuffPropertyDataPB.addProperty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddPropertyPB")]
	public class AddPropertyPB : global::ProtoBuf.IExtensible
	{
		private int _addPropertyID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"addPropertyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addPropertyID
		{
			get { return _addPropertyID; }
			set { _addPropertyID = value; }
		}
		private float _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float value
		{
			get { return _value; }
			// Inside the setter, the bare name value binds to the accessor's implicit parameter,
			// not to the property of the same name. So this line stores the incoming value rather
			// than reading the property.
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a repeated field, two sub-messages and an int. The sub-messages are written
	/// length-delimited (wire type 2) and are left out while null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffPropertyDataPB")]
	public class BuffPropertyDataPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created with the object, so the list is never null and needs no setter;
		/// protobuf-net adds decoded items to this same instance. An empty list writes nothing.
		/// Each element is written as its own record with key byte (1&lt;&lt;3)|2 = 10, so two
		/// entries produce two such records. Merging a second payload into the same object appends
		/// to the list rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AddPropertyPB> _addProperty = new global::System.Collections.Generic.List<AddPropertyPB>();
		[global::ProtoBuf.ProtoMember(1, Name = @"addProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AddPropertyPB> addProperty
		{
			get { return _addProperty; }
		}

		/// <summary>
		/// A null timeInfo matches DefaultValue(null) and is omitted. A decoder that finds no tag 2
		/// leaves it null, so readers must check it before use.
		/// </summary>
		private TimeInfoPB _timeInfo;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB timeInfo
		{
			get { return _timeInfo; }
			set { _timeInfo = value; }
		}
		private int _buffType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffType
		{
			get { return _buffType; }
			set { _buffType = value; }
		}
		/// <summary>
		/// Same null rule as timeInfo: written only when set to an instance.
		/// </summary>
		private ObjectID _belongID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"belongID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID belongID
		{
			get { return _belongID; }
			set { _belongID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wrapper whose only content is a repeated BuffPropertyDataPB field on tag 1, giving that list
	/// a message of its own.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuffPropertyListPB")]
	public class BuffPropertyListPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same get-only list pattern as addProperty: never null, filled by appending during
		/// decoding, and nothing written when empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BuffPropertyDataPB> _buffList = new global::System.Collections.Generic.List<BuffPropertyDataPB>();
		[global::ProtoBuf.ProtoMember(1, Name = @"buffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BuffPropertyDataPB> buffList
		{
			get { return _buffList; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Flat record of eight fields. All are signed int varints except endTime, which is a
	/// length-delimited UTF-8 string on tag 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddDelBuffPB")]
	public class AddDelBuffPB : global::ProtoBuf.IExtensible
	{
		private int _queueID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"queueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int queueID
		{
			get { return _queueID; }
			set { _queueID = value; }
		}
		/// <summary>
		/// Signed int, unlike the unsigned PlayerUID members above; both are written as varints.
		/// </summary>
		private int _playerID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private int _opType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"opType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int opType
		{
			get { return _opType; }
			set { _opType = value; }
		}
		private int _buffID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffID
		{
			get { return _buffID; }
			set { _buffID = value; }
		}
		private int _buffType;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"buffType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffType
		{
			get { return _buffType; }
			set { _buffType = value; }
		}
		/// <summary>
		/// Starts equal to its DefaultValue, so a fresh instance returns a non-null string and
		/// writes nothing for tag 6. The setter stores whatever it is given.
		/// </summary>
		private string _endTime = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private int _num;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _flag;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One icon entry: four int varints on tags 1 to 4 and an optional nested TimeInfoPB on tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchIconPB")]
	public class MarchIconPB : global::ProtoBuf.IExtensible
	{
		private int _iconID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconID
		{
			get { return _iconID; }
			set { _iconID = value; }
		}
		private int _time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _status;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private int _timeID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int timeID
		{
			get { return _timeID; }
			set { _timeID = value; }
		}
		/// <summary>
		/// Length-delimited sub-message, omitted while null. Reading a second payload into the same
		/// object merges into an existing instance field by field rather than replacing it.
		/// </summary>
		private TimeInfoPB _timeInfo;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB timeInfo
		{
			get { return _timeInfo; }
			set { _timeInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an int err on tag 1 with repeated MarchIconPB items on tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchIconListPB")]
	public class MarchIconListPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An err of 0 is the default and is not sent, so a payload without tag 1 decodes to 0.
		/// </summary>
		private int _err;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		/// <summary>
		/// Get-only and pre-created like the other repeated fields. Each MarchIconPB is written as
		/// a separate record with key byte (2&lt;&lt;3)|2 = 18, and decoding appends to this list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MarchIconPB> _list = new global::System.Collections.Generic.List<MarchIconPB>();
		[global::ProtoBuf.ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MarchIconPB> list
		{
			get { return _list; }
		}

		/// <summary>
		/// The same extension slot as every contract here. Unknown tags from a sender that declares
		/// more fields are kept in it and written back on serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
