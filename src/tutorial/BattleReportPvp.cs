/*
 * Defines two protobuf-net messages keyed by an optional PlayerID. CSBattleReportPvp carries only
 * that id, and StoreBattleReportPvp pairs it with a repeated SCBattleReport list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace tutorial
{
	
	[Serializable, ProtoContract(Name = @"CSBattleReportPvp")]
	public class CSBattleReportPvp : IExtensible
	{
			
		private int _PlayerID;
		/// <summary>
		/// Optional with default 0, so a PlayerID of 0 is not written and reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PlayerID
		{
			get { return _PlayerID; }
			set { _PlayerID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
	[Serializable, ProtoContract(Name = @"StoreBattleReportPvp")]
	public class StoreBattleReportPvp : IExtensible
	{
			
		private int _PlayerID;
		[ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int PlayerID
		{
			get { return _PlayerID; }
			set { _PlayerID = value; }
		}
		
		/// <summary>
		/// Readonly and pre-created, so it is never null, and deserialized entries are appended to
		/// it.
		/// </summary>
		private readonly List<SCBattleReport> _ReportList = new List<SCBattleReport>();
		[ProtoMember(2, Name=@"ReportList", DataFormat = DataFormat.Default)]
		public List<SCBattleReport> ReportList
		{
			get { return _ReportList; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
