// Stand-in for the Landeno communication framework and its server, in one process: the
// communicators created here are the connected clients, and this class routes between them.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;

namespace Landeno.Communication.Net
{
    public static class Framework
    {
        private static readonly ConcurrentDictionary<string, Communicator> Clients =
            new ConcurrentDictionary<string, Communicator>();

        private static Version Version => typeof(Framework).Assembly.GetName().Version;

        /// <summary>
        /// Connects a new client that accepts the given flags. An empty key is rejected, and no
        /// communicator is returned then.
        /// </summary>
        public static ICommunicator CreateCommunicator(string appName, ICommunicationHandler handler, string key, string flags)
        {
            if (string.IsNullOrEmpty(key))
            {
                handler.OnRejected();
                return null;
            }

            var communicator = new Communicator(Guid.NewGuid().ToString(), handler, flags);
            Clients[communicator.Id] = communicator;
            handler.OnConnected(new[] { flags }, Version);
            return communicator;
        }

        public static void DestroyCommunicator(ICommunicator communicator)
        {
            if (communicator is Communicator client && Clients.TryRemove(client.Id, out _))
            {
                client.Handler.OnDisconnected();
            }
        }

        private class Communicator : ICommunicator
        {
            public string Id { get; }
            public ICommunicationHandler Handler { get; }
            private readonly string _flags;

            public Communicator(string id, ICommunicationHandler handler, string flags)
            {
                Id = id;
                Handler = handler;
                _flags = flags;
            }

            public bool Send(string clientId, Message message)
            {
                if (!Clients.TryGetValue(clientId, out var target))
                    return false;

                target.Handler.OnMessageReceived(Id, message);
                return true;
            }

            /// <summary>
            /// Answers FeatureRequestAny with a "Client" part, holding an "ID" part, for each other
            /// client that accepts the requested flag.
            /// </summary>
            public bool Send(Message request, out Message response)
            {
                response = null;
                if (request.Type != MessageTypes.FeatureRequestAny)
                    return false;

                var flag = request.Parts.First(part => part.Name == "Flag").String();
                response = new MessageCreator(request.Type).Create();
                foreach (var client in Clients.Values.Where(client => client != this && client.Accepts(flag)))
                {
                    var clientPart = new MessagePart("Client", new byte[0]);
                    clientPart.Parts.Add(new MessagePart("ID", Encoding.UTF8.GetBytes(client.Id)));
                    response.Parts.Add(clientPart);
                }
                return true;
            }

            public bool GetClientInformation(string clientId, out Message clientInfo)
            {
                clientInfo = null;
                if (!Clients.TryGetValue(clientId, out var client))
                    return false;

                var creator = new MessageCreator("ClientInformation");
                creator.AddPart("Name", client.Handler.GetName(0));
                clientInfo = creator.Create();
                return true;
            }

            private bool Accepts(string flag) => _flags == FlagTypes.All || _flags == flag;
        }
    }
}
