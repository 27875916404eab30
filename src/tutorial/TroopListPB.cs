/*
 * Carries a repeated list of TroopPB entries and one int named intensiveLvSum. Nothing here
 * computes intensiveLvSum from the list, so it holds whatever the sender set and can disagree with
 * the entries' intensiveLv values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "TroopListPB")]
	[Serializable]
	public class TroopListPB : IExtensible
	{
		/// <summary>
		/// This list is never null, and decoding appends to it.
		/// </summary>
		private readonly List<TroopPB> _troopList = new List<TroopPB>();

		private int _intensiveLvSum = 0;

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TroopPB> troopList
		{
			get
			{
				return this._troopList;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "intensiveLvSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int intensiveLvSum
		{
			get
			{
				return this._intensiveLvSum;
			}
			set
			{
				this._intensiveLvSum = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
