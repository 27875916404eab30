/*
 * protobuf-net contracts for a cure troop message and a list of them. Each ProtoMember number is
 * the wire tag; optional fields equal to their default are not written, and absent message fields
 * decode as null. Fields with unknown tags are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace tutorial
{
    [Serializable, ProtoContract(Name = @"CureTroopPB")]
    public class CureTroopPB : IExtensible
    {
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative err takes ten bytes on the wire.
        /// </summary>
        private int _err = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"err", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int err
        {
            get { return _err; }
            set { _err = value; }
        }
        /// <summary>
        /// Get-only and never null; deserializing adds into this list, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<SingleDataPB> _troop = new List<SingleDataPB>();
        [ProtoMember(2, Name = @"troop", DataFormat = DataFormat.Default)]
        public List<SingleDataPB> troop
        {
            get { return _troop; }
        }

        /// <summary>
        /// Stays null when tag 3 is absent, so reads need a null check.
        /// </summary>
        private ObjectID _titanID = null;
        [ProtoMember(3, IsRequired = false, Name = @"titanID", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ObjectID))]
        public ObjectID titanID
        {
            get { return _titanID; }
            set { _titanID = value; }
        }
        private int _titanLv = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"titanLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int titanLv
        {
            get { return _titanLv; }
            set { _titanLv = value; }
        }
        /// <summary>
        /// timeInfo uses tag 5 here, while BlockDataPB uses tag 14 and ArmyCellDataPB tag 4 for the
        /// same type.
        /// </summary>
        private TimeInfoPB _timeInfo = null;
        [ProtoMember(5, IsRequired = false, Name = @"timeInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TimeInfoPB))]
        public TimeInfoPB timeInfo
        {
            get { return _timeInfo; }
            set { _timeInfo = value; }
        }
        private ObjectID _city = null;
        [ProtoMember(6, IsRequired = false, Name = @"city", DataFormat = DataFormat.Default)]
        [DefaultValue(default(ObjectID))]
        public ObjectID city
        {
            get { return _city; }
            set { _city = value; }
        }
        private int _productionMode = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"productionMode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int productionMode
        {
            get { return _productionMode; }
            set { _productionMode = value; }
        }
        /// <summary>
        /// Decodes as 0 when tag 8 is absent, the same as an explicit 0.
        /// </summary>
        private int _titanHp = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"titanHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int titanHp
        {
            get { return _titanHp; }
            set { _titanHp = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps repeated CureTroopPB entries under tag 1; an empty list serializes to an empty
    /// message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CureTroopListPB")]
    public class CureTroopListPB : IExtensible
    {
        private readonly List<CureTroopPB> _cureTroopList = new List<CureTroopPB>();
        [ProtoMember(1, Name = @"cureTroopList", DataFormat = DataFormat.Default)]
        public List<CureTroopPB> cureTroopList
        {
            get { return _cureTroopList; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
