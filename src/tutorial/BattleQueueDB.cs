/*
 * Pairs a queue identifier (tag 1) with one nested army message (tag 2) for protobuf-net, and
 * keeps unknown tags in the extension object for round trips.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"BattleQueueDB")]
	[global::System.Serializable]
	public class BattleQueueDB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		private int _queueID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"queueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int queueID
		{
			get { return _queueID; }
			set { _queueID = value; }
		}
		private ArmyCellDataPB _armyData;
		/// <summary>
		/// Null by default and omitted while null, so after reading a message without tag 2 this
		/// stays null and callers must check it before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"armyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ArmyCellDataPB armyData
		{
			get { return _armyData; }
			set { _armyData = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
