// Stand-in for the Landeno communication framework and its server, in one process.
using System.Collections.Generic;
using System.Text;

namespace Landeno.Communication.Net
{
    public class Message
    {
        public string Type { get; }

        public List<MessagePart> Parts { get; }

        public Message(string type, List<MessagePart> parts)
        {
            Type = type;
            Parts = parts;
        }
    }

    public class MessagePart
    {
        public string Name { get; }

        public byte[] Value { get; }

        public List<MessagePart> Parts { get; } = new List<MessagePart>();

        public MessagePart(string name, byte[] value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// The value as UTF-8 text.
        /// </summary>
        public string String() => Encoding.UTF8.GetString(Value);
    }

    public class MessageCreator
    {
        private readonly string _type;
        private readonly List<MessagePart> _parts = new List<MessagePart>();

        public MessageCreator(string type)
        {
            _type = type;
        }

        public void AddPart(string name, string value)
        {
            AddPart(name, Encoding.UTF8.GetBytes(value));
        }

        public void AddPart(string name, byte[] value)
        {
            _parts.Add(new MessagePart(name, value));
        }

        public Message Create() => new Message(_type, _parts);
    }
}
