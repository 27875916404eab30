/*
 * Carries the state of a throne as a protobuf-net message with 23 optional members on tags 1 to
 * 23: occupant and status, timers, armies and NPC troops, city, cost, honor, declaration text,
 * weapon cooldown values and the leader's position and name. On writing, protobuf-net skips every
 * scalar equal to its DefaultValue; on reading, an absent tag leaves the field initializer in
 * place, which is why each initializer matches its DefaultValue. The four repeated members are
 * read-only lists filled by appending, each item being its own entry on the wire. Tags the
 * contract does not declare are kept in the extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"ThroneDataPB")]
	[global::System.Serializable]
	public class ThroneDataPB : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created on demand by GetExtensionObject to hold unknown tags for re-serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		private int _err;
		/// <summary>
		/// Omitted when zero; a negative value costs ten bytes as a TwosComplement varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int err
		{
			get { return _err; }
			set { _err = value; }
		}
		private int _throneID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"throneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int throneID
		{
			get { return _throneID; }
			set { _throneID = value; }
		}
		private int _occupant;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"occupant", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int occupant
		{
			get { return _occupant; }
			set { _occupant = value; }
		}
		private int _status;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private TimeInfoPB _warTimeInfo;
		/// <summary>
		/// Nested time message; stays null if tag 5 is absent, like addHonorTimeInfo below with tag
		/// 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"warTimeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB warTimeInfo
		{
			get { return _warTimeInfo; }
			set { _warTimeInfo = value; }
		}
		private TimeInfoPB _addHonorTimeInfo;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"addHonorTimeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TimeInfoPB addHonorTimeInfo
		{
			get { return _addHonorTimeInfo; }
			set { _addHonorTimeInfo = value; }
		}
		/// <summary>
		/// Each army is a nested message written once per item; protobuf-net appends decoded armies
		/// to this list in wire order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ThroneArmyDataPB> _throneArmyData = new global::System.Collections.Generic.List<ThroneArmyDataPB>();
		[global::ProtoBuf.ProtoMember(7, Name = @"throneArmyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ThroneArmyDataPB> throneArmyData
		{
			get { return _throneArmyData; }
		}

		/// <summary>
		/// Distinct from npcTroopList on tag 21: different tag, different item type, and both are
		/// read and written independently.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleDataPB> _npcTroopLsit = new global::System.Collections.Generic.List<SingleDataPB>();
		[global::ProtoBuf.ProtoMember(8, Name = @"npcTroopLsit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleDataPB> npcTroopLsit
		{
			get { return _npcTroopLsit; }
		}

		/// <summary>
		/// The explicit initializer equals the DefaultValue, so false is never written and an
		/// absent tag 9 reads back as false.
		/// </summary>
		private bool _isInvestigate = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"isInvestigate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isInvestigate
		{
			get { return _isInvestigate; }
			set { _isInvestigate = value; }
		}
		private ObjectID _cityID;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"cityID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ObjectID cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		private int _cost;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cost
		{
			get { return _cost; }
			set { _cost = value; }
		}
		private int _otherThroneID;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"otherThroneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int otherThroneID
		{
			get { return _otherThroneID; }
			set { _otherThroneID = value; }
		}
		private int _occupantKingID;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"occupantKingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int occupantKingID
		{
			get { return _occupantKingID; }
			set { _occupantKingID = value; }
		}
		private int _occupantHonor;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"occupantHonor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int occupantHonor
		{
			get { return _occupantHonor; }
			set { _occupantHonor = value; }
		}
		private string _throneDeclaration = "";
		/// <summary>
		/// Initializer and DefaultValue are both the empty string, so an empty declaration is not
		/// written. A null value is also skipped on writing, and since reading then leaves the
		/// initializer, it comes back as an empty string rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"throneDeclaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string throneDeclaration
		{
			get { return _throneDeclaration; }
			set { _throneDeclaration = value; }
		}
		private int _curThroneMailCount;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"curThroneMailCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curThroneMailCount
		{
			get { return _curThroneMailCount; }
			set { _curThroneMailCount = value; }
		}
		private string _lastUseNWeaponTime = "1970-01-01 00:00:00";
		/// <summary>
		/// Kept as text and not parsed here. A value equal to the initializer is skipped on writing
		/// and restored from the same initializer on reading, so changing one without the other
		/// alters what an absent tag 17 means.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"lastUseNWeaponTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("1970-01-01 00:00:00")]
		public string lastUseNWeaponTime
		{
			get { return _lastUseNWeaponTime; }
			set { _lastUseNWeaponTime = value; }
		}
		private int _leftNWeaponCoolTime;
		/// <summary>
		/// A plain int omitted at zero; this and totalNWeaponCoolTime on tag 20 are encoded
		/// independently, and no check ties one to the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"leftNWeaponCoolTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leftNWeaponCoolTime
		{
			get { return _leftNWeaponCoolTime; }
			set { _leftNWeaponCoolTime = value; }
		}
		private bool _isCanUseNWeapon = default(bool);
		/// <summary>
		/// Explicitly initialized to false to match its DefaultValue; false is never sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"isCanUseNWeapon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isCanUseNWeapon
		{
			get { return _isCanUseNWeapon; }
			set { _isCanUseNWeapon = value; }
		}
		private int _totalNWeaponCoolTime;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"totalNWeaponCoolTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int totalNWeaponCoolTime
		{
			get { return _totalNWeaponCoolTime; }
			set { _totalNWeaponCoolTime = value; }
		}
		/// <summary>
		/// Same item type as the lists in the throne army message, and appended to on read like the
		/// other repeated members.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TroopDataInfoPB> _npcTroopList = new global::System.Collections.Generic.List<TroopDataInfoPB>();
		[global::ProtoBuf.ProtoMember(21, Name = @"npcTroopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TroopDataInfoPB> npcTroopList
		{
			get { return _npcTroopList; }
		}

		private PosStruct _LeaderMaincityPos;
		/// <summary>
		/// The wire name keeps the capital letter as written; null by default and omitted while
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"LeaderMaincityPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PosStruct LeaderMaincityPos
		{
			get { return _LeaderMaincityPos; }
			set { _LeaderMaincityPos = value; }
		}
		private string _LeaderName = "";
		/// <summary>
		/// Defaults to the empty string; a null or empty name is not written and reads back as
		/// empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"LeaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string LeaderName
		{
			get { return _LeaderName; }
			set { _LeaderName = value; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
