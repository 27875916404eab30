/*
 * Protobuf-net wrapper whose single repeated field carries CancelDeclareBattleCellPB entries, one
 * submessage per element.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace tutorial{
    [Serializable, ProtoContract(Name=@"CancelDeclareBattlePB")]
	public class CancelDeclareBattlePB : IExtensible
	{
		public CancelDeclareBattlePB() {}
		
		/// <summary>
		/// The list is get-only and created in the initializer, so deserializing appends into it;
		/// merging into an instance that already has items keeps the old ones.
		/// </summary>
		private readonly List<CancelDeclareBattleCellPB> _declareList = new List<CancelDeclareBattleCellPB>();
		[ProtoMember(1, Name=@"declareList", DataFormat = DataFormat.Default)]
		public List<CancelDeclareBattleCellPB> declareList
		{
			get { return _declareList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
