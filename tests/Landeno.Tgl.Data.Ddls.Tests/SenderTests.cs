/*
 * Tests DdlsToDcfSender against the Landeno.Communication.Net framework, with Application acting
 * as a receiving client registered under a flag. CreateSender records each sender callback by name
 * in a list, so the tests can assert which callbacks fired and in what order. A sender counts as
 * connected only after Connect, is accepted only with the key the receivers use, and sends only to
 * clients registered with FlagTypes.AcceptFacadeElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landeno.Communication.Net;
using Xunit;

namespace Landeno.Tgl.Data.Ddls.Tests
{
    /// <summary>
    /// DdlsToDcfSender against the communication stand-in. The stand-in's clients are shared by the
    /// whole process, so every test that connects stays in this class, whose tests run one at a
    /// time, and disconnects what it connected.
    /// </summary>
    public class SenderTests
    {
        /// <summary>
        /// Two receivers with different flags show that only the accepting one is listed and gets
        /// the data.
        /// </summary>
        [Fact]
        public void SendDdlsDeliversTheBytesToApplicationsThatAcceptFacadeElements()
        {
            var ddlsContent = new byte[] { 80, 75, 3, 4, 1, 2 };
            var events = new List<string>();
            using (var receiver = new Application("Receiver", FlagTypes.AcceptFacadeElement))
            using (var other = new Application("Other", "AcceptSomethingElse"))
            using (var sender = CreateSender(events))
            {
                sender.Connect();

                // Other is left out because its flag isn't AcceptFacadeElement.
                Assert.Equal(new[] { "Receiver" }, sender.GetClientNames());
                Assert.True(sender.SendDdls(ddlsContent));

                // A successful send fires SendSuccessful after Connected, and no other callback
                // fires.
                Assert.Equal(new[] { "Connected", "SendSuccessful" }, events);
                var message = Assert.Single(receiver.Received);
                // The bytes arrive unchanged as the FacadeData part of a FacadeElementData
                // message.
                Assert.Equal(MessageTypes.FacadeElementData, message.Type);
                Assert.Equal(ddlsContent, message.Parts.Single(part => part.Name == "FacadeData").Value);
                Assert.Empty(other.Received);
            }
        }

        [Fact]
        public void SendDdlsFailsWithoutAnAcceptedConnection()
        {
            var events = new List<string>();
            using (var receiver = new Application("Receiver", FlagTypes.AcceptFacadeElement))
            {
                // A sender that never called Connect fails without any callback.
                using (var unconnected = CreateSender(events))
                {
                    Assert.False(unconnected.SendDdls(new byte[] { 1 }));
                }
                // A key that differs from the receivers' "key" gets this sender rejected on
                // Connect, and its send fails too.
                using (var rejected = CreateSender(events, dcfKey: ""))
                {
                    rejected.Connect();
                    Assert.False(rejected.SendDdls(new byte[] { 1 }));
                }

                // Rejected is the only event, so the unconnected send fired nothing.
                Assert.Equal(new[] { "Rejected" }, events);
                Assert.Empty(receiver.Received);
            }
        }

        [Fact]
        public void SenderReportsMessagesAndDisconnectsOnce()
        {
            var events = new List<string>();
            // The sender is created and connected before the receiver exists and is disposed by
            // hand, twice, to show that a second Dispose fires no second Disconnected.
            var sender = CreateSender(events);
            sender.Connect();
            using (var receiver = new Application("Receiver", FlagTypes.AcceptFacadeElement))
            {
                // The receiver asks for a client that accepts facade elements, and the reply's
                // Client part carries the connected sender's ID.
                var request = new MessageCreator(MessageTypes.FeatureRequestAny);
                request.AddPart("Flag", FlagTypes.AcceptFacadeElement);
                Assert.True(receiver.Communicator.Send(request.Create(), out Message response));
                var senderId = response.Parts.Single(part => part.Name == "Client").Parts.Single(part => part.Name == "ID").String();

                // A message sent straight to the sender fires its MessageReceived callback.
                Assert.True(receiver.Communicator.Send(senderId, new MessageCreator("Hello").Create()));
                sender.Dispose();
                sender.Dispose();

                Assert.Equal(new[] { "Connected", "MessageReceived", "Disconnected" }, events);
                // After disposal the sender's ID no longer reaches a client, so the send fails.
                Assert.False(receiver.Communicator.Send(senderId, new MessageCreator("Hello").Create()));
            }
        }

        [Fact]
        public void GetClientNamesSkipsAClientThatLeftMeanwhile()
        {
            using (var first = new Application("First", FlagTypes.AcceptFacadeElement))
            using (var second = new Application("Second", FlagTypes.AcceptFacadeElement))
            using (var sender = CreateSender(new List<string>()))
            {
                // Whichever client is asked for its name first disconnects the other one.
                first.OnNameAsked = second.Dispose;
                second.OnNameAsked = first.Dispose;
                sender.Connect();

                // One name comes back: the client that left is skipped instead of making the call
                // fail.
                Assert.Single(sender.GetClientNames());
            }
        }

        /// <summary>
        /// Each callback appends its own name to the given list, which the tests compare in order;
        /// dcfKey defaults to the key that the Application clients use.
        /// </summary>
        private static DdlsToDcfSender CreateSender(List<string> events, string dcfKey = "key")
        {
            return new DdlsToDcfSender("Sender", "Sends exchange files", dcfKey)
            {
                OnConnected = info => events.Add("Connected"),
                OnDisconnected = () => events.Add("Disconnected"),
                OnRejected = () => events.Add("Rejected"),
                OnMessageReceived = () => events.Add("MessageReceived"),
                OnSendSuccessful = () => events.Add("SendSuccessful")
            };
        }

        /// <summary>
        /// A receiving application connected to the stand-in with the given flag.
        /// </summary>
        private class Application : ICommunicationHandler, IDisposable
        {
            private readonly string _name;

            public ICommunicator Communicator { get; }

            /// <summary>
            /// Each delivered message, with or without a reply expected, in arrival order.
            /// </summary>
            public List<Message> Received { get; } = new List<Message>();

            /// <summary>
            /// Runs inside GetName before the name is returned, letting a test change the set of
            /// clients while names are being asked for.
            /// </summary>
            public Action OnNameAsked { get; set; }

            public Application(string name, string flag)
            {
                _name = name;
                // Registers with the same key that the default sender uses, under a single flag.
                Communicator = Framework.CreateCommunicator(name, this, "key", flag);
            }

            public void Dispose()
            {
                Framework.DestroyCommunicator(Communicator);
            }

            public void OnConnected(IEnumerable<string> acceptedFlags, Version serverVersion)
            {
            }

            public void OnDisconnected()
            {
            }

            public void OnRejected()
            {
            }

            public void OnMessageReceived(string sourceId, Message message)
            {
                Received.Add(message);
            }

            /// <summary>
            /// Records the message and answers with no reply.
            /// </summary>
            public void OnMessageReceived(string sourceId, Message message, out Message reply)
            {
                reply = null;
                Received.Add(message);
            }

            public string GetName(int langId)
            {
                OnNameAsked?.Invoke();
                return _name;
            }

            public string GetDescription(int langId) => _name;

            public byte[] GetIcon(int langId) => null;

            public byte[] GetLogo(int langId) => null;
        }
    }
}
