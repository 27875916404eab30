/*
 * Wraps a single repeated list of city position messages (tag 1) for protobuf-net, appending each
 * decoded item to the list the object owns.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace tutorial
{

	[global::ProtoBuf.ProtoContract(Name = @"VerifyCityPosPB")]
	[global::System.Serializable]
	public class VerifyCityPosPB : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fixed list instance; an empty list writes no bytes, and reading such a message leaves it
		/// empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CityPosPB> _cityList = new global::System.Collections.Generic.List<CityPosPB>();
		[global::ProtoBuf.ProtoMember(1, Name = @"cityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CityPosPB> cityList
		{
			get { return _cityList; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
