/*
 * Wraps a repeated field of TroopProductPB entries under tag 1. The list exists from construction
 * and protobuf-net appends to it, so reusing an instance for a second read collects the entries of
 * both reads.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "TroopProductDataPB")]
	[Serializable]
	public class TroopProductDataPB : IExtensible
	{
		private readonly List<TroopProductPB> _troopProductList = new List<TroopProductPB>();

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "troopProductList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TroopProductPB> troopProductList
		{
			get
			{
				return this._troopProductList;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
