/*
 * Holds timing data as an err code, a timeID, begin and end timestamps kept as text, and three
 * ints named remaining, interval and queueCate, tagged 1 to 7. The timestamps are plain strings,
 * and nothing here parses or checks their format, so sender and receiver must agree on it. Both
 * timestamps start at the same fixed placeholder that their DefaultValue attributes name, so an
 * untouched instance does not write them.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "TimeInfoPB")]
	[Serializable]
	public class TimeInfoPB : IExtensible
	{
		private int _err = 0;

		private int _timeID = 0;

		/// <summary>
		/// The initializer and the DefaultValue must stay equal. If they differed, protobuf-net
		/// would skip a value the receiver does not start with, and unsent timestamps would read
		/// back wrong.
		/// </summary>
		private string _beginTime = "1900-10-10 00:00:00";

		private string _endTime = "1900-10-10 00:00:00";

		private int _remaining = 0;

		private int _interval = 0;

		private int _queueCate = 0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int err
		{
			get
			{
				return this._err;
			}
			set
			{
				this._err = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "timeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int timeID
		{
			get
			{
				return this._timeID;
			}
			set
			{
				this._timeID = value;
			}
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "beginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("1900-10-10 00:00:00")]
		public string beginTime
		{
			get
			{
				return this._beginTime;
			}
			// Setting null makes protobuf-net write nothing for tag 3, and the reader keeps the
			// placeholder, so null does not round-trip.
			set
			{
				this._beginTime = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "endTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("1900-10-10 00:00:00")]
		public string endTime
		{
			get
			{
				return this._endTime;
			}
			set
			{
				this._endTime = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "remaining", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int remaining
		{
			get
			{
				return this._remaining;
			}
			set
			{
				this._remaining = value;
			}
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int interval
		{
			get
			{
				return this._interval;
			}
			set
			{
				this._interval = value;
			}
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "queueCate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int queueCate
		{
			get
			{
				return this._queueCate;
			}
			set
			{
				this._queueCate = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
