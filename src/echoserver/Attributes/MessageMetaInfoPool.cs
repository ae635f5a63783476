/*
 * Maps protobuf message classes to short message ids and to their parsers. MessageIdAttribute tags
 * a class with an id given directly or taken from an OPCODE_GAME value. MessageMetaInfoPool is a
 * lazily created singleton. It reads a type's id from that attribute, caching up to 500 results.
 * It resolves an id to a parser by scanning the executing assembly's IMessage types once and
 * caching each parser it finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace echoserver.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MessageIdAttribute : Attribute
    {
        public MessageIdAttribute(short id)
        {
            this.MessageId = id;
        }

        public MessageIdAttribute(OPCODE_GAME opcode)
        {
            this.MessageId = (short)opcode;
        }

        public short MessageId { get; set; }
    }
}

namespace echoserver.Tool
{
    public class MessageMetaInfoPool
    {
        private static MessageMetaInfoPool instance;

        private Dictionary<short, Google.Protobuf.MessageParser> messageToParsers =
                      new Dictionary<short, Google.Protobuf.MessageParser>();

        private List<Type> allIMessageType;

        readonly int maxCachedMsgCodeCount = 500;
        Dictionary<Type, short> cachedMessageCodes = new Dictionary<Type, short>();

        public static MessageMetaInfoPool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageMetaInfoPool();
                }

                return instance;
            }
        }

        /// <summary>
        /// 拿到给定类型对象在dll定义时带有的自定义属性id
        /// </summary>
        public short GetMessageCode(Type modelType)
        {
            // The lock guards the type-to-code cache against concurrent callers.
            lock (this)
            {

                if (!this.cachedMessageCodes.ContainsKey(modelType))
                {
                    var code = this.GetMessageCodeImpl(modelType);
                    // With 500 entries it removes keys until the count is 499, then adds the new
                    // one. Which key is removed depends on Dictionary enumeration order, which is
                    // not guaranteed to be insertion order.
                    while (this.cachedMessageCodes.Count >= this.maxCachedMsgCodeCount)
                    {
                        this.cachedMessageCodes.Remove(this.cachedMessageCodes.Keys.First());
                    }
                    this.cachedMessageCodes.Add(modelType, code);
                }
                return this.cachedMessageCodes[modelType];
            }
        }

        public Google.Protobuf.MessageParser GetMessageParser(short messageId)
        {
            if (this.messageToParsers.Keys.Contains(messageId))
            {
                return this.messageToParsers[messageId];
            }

            // The type list is built on the first cache miss and reused for every later lookup.
            if (allIMessageType == null)
            {
                allIMessageType =
                   Assembly.GetExecutingAssembly()
                             .GetTypes()
                             .Where(t => t.GetInterfaces().Contains(typeof(Google.Protobuf.IMessage))).ToList();
            }

            foreach (var type in allIMessageType)
            {
                // The first type whose code matches and whose static Parser is non-null wins and
                // is cached. An id with no match returns null and triggers a full rescan on every
                // call.
                if (GetMessageCode(type) == messageId)
                {
                    PropertyInfo property = type.GetProperty("Parser", BindingFlags.Static | BindingFlags.Public);
                    Google.Protobuf.MessageParser parser = property.GetValue(null, null) as Google.Protobuf.MessageParser;
                    if (parser == null)
                        continue;
                    this.messageToParsers.Add(messageId, parser);
                    return parser;
                }
            }
            return null;
        }

        private short GetMessageCodeImpl(Type messageType)
        {
            // Only an attribute declared on the type itself counts, and AllowMultiple=false means
            // there is at most one.
            object[] mask = messageType.GetCustomAttributes(typeof(echoserver.Attributes.MessageIdAttribute), false);
            if (mask == null || mask.Length <= 0)
            {
                return -1;
            }
            var attribute = mask[0] as echoserver.Attributes.MessageIdAttribute;
            if (attribute == null)
            {
                return -1;
            }
            return attribute.MessageId;

        }
    }
}
