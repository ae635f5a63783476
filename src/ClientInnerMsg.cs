using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Pk2Proto
{
    /// <summary>
    /// A message the client sends to itself through MessageDispatcher. It carries its own opcode
    /// and named values; it never goes on the wire, so it writes and reads no bytes.
    /// </summary>
    public sealed class ClientInnerMsg : IMessage
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public ClientInnerMsg(OPCODE_GAME opcode)
        {
            Opcode = opcode;
        }

        public ClientInnerMsg(int opcode) : this((OPCODE_GAME)opcode)
        {
        }

        public OPCODE_GAME Opcode { get; private set; }

        public void Put(string key, object value)
        {
            values[key] = value;
        }

        public bool Has(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>
        /// A missing key gives default(T); a number put as another numeric type is converted.
        /// </summary>
        public T Get<T>(string key)
        {
            object value;
            if (!values.TryGetValue(key, out value) || value == null)
                return default(T);
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public MessageDescriptor Descriptor { get { return null; } }

        public void MergeFrom(CodedInputStream input)
        {
            input.SkipLastField();
        }

        public void WriteTo(CodedOutputStream output)
        {
        }

        public int CalculateSize()
        {
            return 0;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var pair in values)
                parts.Add(pair.Key + "=" + pair.Value);
            return Opcode + " {" + string.Join(", ", parts.ToArray()) + "}";
        }
    }
}
