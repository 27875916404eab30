/*
 * Wraps a repeated field of BuffListPB messages under tag 1, making three levels of nesting
 * together with BuffListPB and AddPropertyPB. An empty list writes no bytes for the field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace tutorial
{
	[global::ProtoBuf.ProtoContract(Name = "HeroBuffListPB")]
	[Serializable]
	public class HeroBuffListPB : IExtensible
	{
		private readonly List<BuffListPB> _heroBuffList = new List<BuffListPB>();

		private IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, Name = "heroBuffList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BuffListPB> heroBuffList
		{
			get
			{
				return this._heroBuffList;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
