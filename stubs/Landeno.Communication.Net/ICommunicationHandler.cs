// Stand-in for the Landeno communication framework and its server, in one process.
using System;
using System.Collections.Generic;

namespace Landeno.Communication.Net
{
    /// <summary>
    /// Implemented by each application; the framework calls it on connection events, messages and
    /// when another client asks for this application's information.
    /// </summary>
    public interface ICommunicationHandler
    {
        void OnConnected(IEnumerable<string> acceptedFlags, Version serverVersion);

        void OnDisconnected();

        void OnRejected();

        void OnMessageReceived(string sourceId, Message message);

        void OnMessageReceived(string sourceId, Message message, out Message reply);

        string GetName(int langId);

        string GetDescription(int langId);

        byte[] GetIcon(int langId);

        byte[] GetLogo(int langId);
    }
}
