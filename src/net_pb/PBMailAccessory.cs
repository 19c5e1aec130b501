/*
 * Carries optional extra content for a mail as a protobuf message whose only field is a nested
 * S2CFightMail message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace net_pb
{
    [Serializable, ProtoContract(Name = @"PBMailAccessory")]
    public class PBMailAccessory : IExtensible
    {
        /// <summary>
        /// Null by default and left off the wire while null; a reader receiving no field 1 keeps it
        /// null.
        /// </summary>
        private S2CFightMail _fightMail = null;
        [ProtoMember(1, IsRequired = false, Name = @"fightMail", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public S2CFightMail fightMail
        {
            get { return _fightMail; }
            set { _fightMail = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
