/*
 * Holds one buff entry as an int id, an int type and a double value, tagged 1 to 3. TroopPB
 * collects these entries in its intensiveBuff list.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "IntensiveBuffPB")]
	[Serializable]
	public class IntensiveBuffPB : IExtensible
	{
		private int _buffID = 0;

		private int _type = 0;

		private double _value = 0.0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int buffID
		{
			get
			{
				return this._buffID;
			}
			set
			{
				this._buffID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// A value of 0.0 is left off the wire, and an absent tag reads back as 0.0, so a zero
		/// amount and a missing amount look the same to the reader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0.0)]
		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
