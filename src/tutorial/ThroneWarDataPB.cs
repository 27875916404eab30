/*
 * Declares a protobuf-net message made only of three repeated fields: one list of ThroneDataPB and
 * two lists of SingleDataPB. It has no scalars, so an instance whose lists are all empty and that
 * holds no extension data encodes to zero bytes.
 */
namespace tutorial
{
    [global::ProtoBuf.ProtoContract(Name = @"ThroneWarDataPB")]
    [global::System.Serializable]
    public class ThroneWarDataPB : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<ThroneDataPB> _throneList = new global::System.Collections.Generic.List<ThroneDataPB>();

        [global::ProtoBuf.ProtoMember(1, Name = @"throneList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ThroneDataPB> throneList
        {
            get { return _throneList; }
        }

        /// <summary>
        /// Tags 2 and 3 share an element type and stay apart on the wire only by their tag numbers.
        /// Swapping the numbers would swap the two lists' contents for a peer using the other
        /// schema.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SingleDataPB> _honorList = new global::System.Collections.Generic.List<SingleDataPB>();

        [global::ProtoBuf.ProtoMember(2, Name = @"honorList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleDataPB> honorList
        {
            get { return _honorList; }
        }

        private readonly global::System.Collections.Generic.List<SingleDataPB> _occupationIntervalList = new global::System.Collections.Generic.List<SingleDataPB>();

        [global::ProtoBuf.ProtoMember(3, Name = @"occupationIntervalList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SingleDataPB> occupationIntervalList
        {
            get { return _occupationIntervalList; }
        }

        /// <summary>
        /// Keeps any tags beyond 1 to 3 that arrive, so re-encoding does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
