/*
 * Dispatches incoming protobuf messages by integer key. Register maps a MsgID to a factory for one
 * handler type, and HandleMessage uses that factory to create a fresh handler, fill it from the
 * stream and run Process. The static helpers wrap ProtoBuf serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Network
{
    internal class MessageHandler
    {
        private Dictionary<int, HandlerFactoryBase> m_factoryDict = new Dictionary<int, HandlerFactoryBase>();

        //--------------------------------//
        public MessageHandler()
        {
           
        }

        //--------------------------------//
        public void Register<T>(MsgID msgID) where T : HandlerBase,new()
        {
            HandlerFactoryBase factory = new HandlerFactory<T>();
            // Dictionary.Add throws ArgumentException if the same MsgID is registered twice.
            m_factoryDict.Add((int)msgID, factory);
        }

        //--------------------------------//
        public void HandleMessage(int key, MemoryStream data)
        {
            try
            {
                // Keys with no registered factory are ignored without any log.
                if (m_factoryDict.ContainsKey(key))
                {
                    HandlerFactoryBase factory = m_factoryDict[key];
                    // A new handler is created for each message, so no handler state carries over
                    // between messages.
                    HandlerBase handler = factory.Create();
                    handler.Deserialize(data);
                    handler.Process();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from deserializing or processing are logged and swallowed, so one bad
                // message does not end dispatch for later ones.
                Common.Output.Exception(ex);
            }
        }

        //--------------------------------//
        public static MemoryStream Serialize<T>(T packet)
        {
            using( MemoryStream _io_stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize<T>(_io_stream, packet);
                return _io_stream;
            }
        }

        //--------------------------------//
        public static void Deserialize<T>(MemoryStream stream , T packet)
        {
            // Rewinds the stream so reading starts at the beginning, even if the stream was just
            // written.
            stream.Position = 0;
            // Merge fills the existing packet instance in place instead of creating a new object.
            ProtoBuf.Serializer.Merge<T>(stream, packet);
        }
    }
}
