// Stand-in for the Landeno communication framework and its server, in one process.
namespace Landeno.Communication.Net
{
    /// <summary>
    /// One connected client's link to the server.
    /// </summary>
    public interface ICommunicator
    {
        bool Send(string clientId, Message message);

        bool Send(Message request, out Message response);

        bool GetClientInformation(string clientId, out Message clientInfo);
    }
}
