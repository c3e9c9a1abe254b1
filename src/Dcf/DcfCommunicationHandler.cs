/*
 * Relays callbacks from the communication framework to the delegates of a DdlsToDcfSender, so the
 * sender's owner learns of connection, disconnection, rejection and incoming messages. Name and
 * description queries return the sender's app strings, and icon and logo queries return null.
 */
using System.Collections.Generic;
using Landeno.Communication.Net;

namespace Landeno.Tgl.Data.Ddls.Dcf
{
  public class DcfCommunicationHandler : ICommunicationHandler
  {
    private readonly DdlsToDcfSender _ddlsToDcfSender;

    public DcfCommunicationHandler(DdlsToDcfSender ddlsToDcfSender)
    {
      _ddlsToDcfSender = ddlsToDcfSender;
    }

    public void OnConnected(IEnumerable<string> acceptedFlags, System.Version serverVersion)
    {
      _ddlsToDcfSender.OnConnected?.Invoke(new DcfConnectionInfo(serverVersion, acceptedFlags));
    }

    public void OnDisconnected()
    {
      _ddlsToDcfSender.OnDisconnected?.Invoke();
    }

    public void OnRejected()
    {
      _ddlsToDcfSender.OnRejected?.Invoke();
    }

    public void OnMessageReceived(string sourceId, Message message)
    {
      _ddlsToDcfSender.OnMessageReceived?.Invoke();
    }

    public void OnMessageReceived(string sourceId, Message message, out Message reply)
    {
      // Both overloads raise OnMessageReceived without passing on the source or the message, and
      // this one always leaves the reply null.
      reply = null;
      _ddlsToDcfSender.OnMessageReceived?.Invoke();
    }

    public string GetName(int langId) => _ddlsToDcfSender.AppName;

    public string GetDescription(int langId) => _ddlsToDcfSender.AppDescription;

    public byte[] GetIcon(int langId) => null;

    public byte[] GetLogo(int langId) => null;
  }
}
