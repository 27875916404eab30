/*
 * Describes a login reply as a protobuf-net message: an error code, an account ID, a proof string,
 * a list of roles and a server zone ID. Each Role carries a role ID, a zone ID and name, a
 * validate key and a roleblocked value. Each DefaultValue attribute matches its field initializer,
 * so protobuf-net leaves out fields equal to that default when writing, and a reply without them
 * reads back as the initializer value.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

namespace LorleLio
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginPB")]
    public class LoginPB : global::ProtoBuf.IExtensible
    {
        private int _errorcode;
        /// <summary>
        /// TwosComplement encodes the value as a plain varint, so a negative code takes ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"errorcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int errorcode
        {
            get { return _errorcode; }
            set { _errorcode = value; }
        }
        private string _accountid = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"accountid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string accountid
        {
            get { return _accountid; }
            set { _accountid = value; }
        }
        private string _proof = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"proof", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string proof
        {
            get { return _proof; }
            set { _proof = value; }
        }
        /// <summary>
        /// A repeated field with no setter: protobuf-net adds decoded roles to this existing list,
        /// which starts empty and is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Role> _rsprolelist = new global::System.Collections.Generic.List<Role>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rsprolelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Role> rsprolelist
        {
            get { return _rsprolelist; }
        }

        /// <summary>
        /// Defaults to 1, so a zone ID of 1 is not written and an absent one reads as 1 rather than
        /// 0.
        /// </summary>
        private int _thissvrzoneid = 1;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"thissvrzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int thissvrzoneid
        {
            get { return _thissvrzoneid; }
            set { _thissvrzoneid = value; }
        }
        /// <summary>
        /// Keeps fields this class does not declare, so they survive a read and rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Role")]
        public class Role : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The default of 1000000 works like the zone default: a role with exactly that ID
            /// omits field 1 and decodes back to it when absent.
            /// </summary>
            private int _roleid = 1000000;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(1000000)]
            public int roleid
            {
                get { return _roleid; }
                set { _roleid = value; }
            }

            private int _svrzoneid = 1;
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"svrzoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(1)]
            public int svrzoneid
            {
                get { return _svrzoneid; }
                set { _svrzoneid = value; }
            }

            private int _validatekey;
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"validatekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int validatekey
            {
                get { return _validatekey; }
                set { _validatekey = value; }
            }

            /// <summary>
            /// An unset or absent zone name reads back as this default string, never as empty.
            /// </summary>
            private string _svrzonename = "server01";
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"svrzonename", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("server01")]
            public string svrzonename
            {
                get { return _svrzonename; }
                set { _svrzonename = value; }
            }

            private int _roleblocked;
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"roleblocked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int roleblocked
            {
                get { return _roleblocked; }
                set { _roleblocked = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
