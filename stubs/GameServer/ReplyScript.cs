// Stands in for the game's server: the reply script says what the stand-in sends, on connect and
// in answer to each request (by MsgID name). A message is {"msg": MsgID name, "fields": {...}};
// fields are the packet class's property names (byte[] from text as UTF-8, enums by name,
// nested objects and lists as JSON objects and arrays).
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServer
{
    public class ReplyScript
    {
        public class Message
        {
            public string Name;
            public JsonData Fields;
        }

        public List<Message> OnConnect = new List<Message>();
        private Dictionary<string, List<Message>> m_replies = new Dictionary<string, List<Message>>();

        public static ReplyScript Load(string path)
        {
            ReplyScript script = new ReplyScript();
            JsonData root = JsonMapper.ToObject(File.ReadAllText(path));
            if (root.Keys.Contains("onConnect"))
            {
                script.OnConnect = ReadList(root["onConnect"]);
            }
            if (root.Keys.Contains("replies"))
            {
                foreach (string request in root["replies"].Keys)
                {
                    script.m_replies[request] = ReadList(root["replies"][request]);
                }
            }
            return script;
        }

        public List<Message> RepliesTo(string request)
        {
            List<Message> messages;
            return m_replies.TryGetValue(request, out messages) ? messages : new List<Message>();
        }

        private static List<Message> ReadList(JsonData list)
        {
            List<Message> messages = new List<Message>();
            foreach (JsonData item in list)
            {
                Message message = new Message();
                message.Name = (string)item["msg"];
                message.Fields = item.Keys.Contains("fields") ? item["fields"] : null;
                messages.Add(message);
            }
            return messages;
        }
    }
}
