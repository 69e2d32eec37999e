// A plain stand-in for UnifiedAutomation.UaBase of the Unified Automation .NET UA SDK, which no
// registry here serves. It holds only the members that UaModelsV01 calls, written from those calls.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnifiedAutomation.UaBase
{
    /// <summary>A node id with the uri of its namespace; equal by value, so it can key a table.</summary>
    public sealed class ExpandedNodeId : IEquatable<ExpandedNodeId>
    {
        public ExpandedNodeId(uint identifier, string namespaceUri)
        {
            Identifier = identifier;
            NamespaceUri = namespaceUri;
        }

        public uint Identifier { get; }

        public string NamespaceUri { get; }

        public bool Equals(ExpandedNodeId other)
        {
            return other != null && Identifier == other.Identifier && NamespaceUri == other.NamespaceUri;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ExpandedNodeId);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Identifier, NamespaceUri);
        }
    }

    public interface IEncodeable
    {
        ExpandedNodeId TypeId { get; }
        ExpandedNodeId BinaryEncodingId { get; }
        ExpandedNodeId XmlEncodingId { get; }
        void Encode(IEncoder encoder);
        void Decode(IDecoder decoder);
        bool IsEqual(IEncodeable encodeable);
    }

    public interface IEncoder
    {
        void PushNamespace(string namespaceUri);
        void PopNamespace();
        void WriteString(string fieldName, string value);
        void WriteInt16(string fieldName, short value);
    }

    public interface IDecoder
    {
        void PushNamespace(string namespaceUri);
        void PopNamespace();
        string ReadString(string fieldName);
        short ReadInt16(string fieldName);
    }

    public static class TypeUtils
    {
        public static bool IsEqual(object value1, object value2)
        {
            return Object.Equals(value1, value2);
        }

        /// <summary>Clones an ICloneable (a string clones to itself); value types and null are returned as they are.</summary>
        public static object Clone(object value)
        {
            ICloneable cloneable = value as ICloneable;
            return cloneable != null ? cloneable.Clone() : value;
        }
    }

    /// <summary>Knows the encodeable types of a message context by their type and encoding ids.</summary>
    public class EncodeableFactory
    {
        private readonly Dictionary<ExpandedNodeId, Type> m_types = new Dictionary<ExpandedNodeId, Type>();

        public void AddEncodeableType(Type systemType)
        {
            IEncodeable instance = (IEncodeable)Activator.CreateInstance(systemType);
            m_types[instance.TypeId] = systemType;
            m_types[instance.BinaryEncodingId] = systemType;
            m_types[instance.XmlEncodingId] = systemType;
        }

        /// <summary>The type registered under a type or encoding id, or null.</summary>
        public Type FindType(ExpandedNodeId id)
        {
            Type systemType;
            return m_types.TryGetValue(id, out systemType) ? systemType : null;
        }
    }

    public class MessageContext
    {
        public EncodeableFactory Factory { get; } = new EncodeableFactory();
    }

    /// <summary>OPC UA's binary encoding: little-endian numbers; field names and namespaces play no part.</summary>
    public class BinaryEncoder : IEncoder
    {
        private readonly Stream m_stream;

        public BinaryEncoder(Stream stream)
        {
            m_stream = stream;
        }

        public void PushNamespace(string namespaceUri) { }

        public void PopNamespace() { }

        /// <summary>An Int32 count of UTF-8 bytes, then the bytes; -1 for null.</summary>
        public void WriteString(string fieldName, string value)
        {
            byte[] bytes = value == null ? Array.Empty<byte>() : Encoding.UTF8.GetBytes(value);
            byte[] count = new byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(count, value == null ? -1 : bytes.Length);
            m_stream.Write(count, 0, 4);
            m_stream.Write(bytes, 0, bytes.Length);
        }

        public void WriteInt16(string fieldName, short value)
        {
            byte[] bytes = new byte[2];
            BinaryPrimitives.WriteInt16LittleEndian(bytes, value);
            m_stream.Write(bytes, 0, 2);
        }
    }

    /// <summary>Reads OPC UA's binary encoding; throws EndOfStreamException when the stream ends early.</summary>
    public class BinaryDecoder : IDecoder
    {
        private readonly Stream m_stream;

        public BinaryDecoder(Stream stream)
        {
            m_stream = stream;
        }

        public void PushNamespace(string namespaceUri) { }

        public void PopNamespace() { }

        public string ReadString(string fieldName)
        {
            int count = BinaryPrimitives.ReadInt32LittleEndian(Read(4));
            return count < 0 ? null : Encoding.UTF8.GetString(Read(count));
        }

        public short ReadInt16(string fieldName)
        {
            return BinaryPrimitives.ReadInt16LittleEndian(Read(2));
        }

        private byte[] Read(int count)
        {
            byte[] bytes = new byte[count];
            m_stream.ReadExactly(bytes, 0, count);
            return bytes;
        }
    }
}
