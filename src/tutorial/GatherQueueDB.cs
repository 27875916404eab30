/*
 * Pairs a queue identifier (tag 1) with one nested gather message (tag 2) for protobuf-net,
 * keeping unknown tags in the extension object so they survive a re-write.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"GatherQueueDB")]
	[global::System.Serializable]
	public class GatherQueueDB : global::ProtoBuf.IExtensible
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
		private GatherDataPB _gatherData;
		/// <summary>
		/// Null by default and omitted while null, so reading a message without tag 2 leaves it
		/// null and callers must check before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gatherData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public GatherDataPB gatherData
		{
			get { return _gatherData; }
			set { _gatherData = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
