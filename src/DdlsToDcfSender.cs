/*
 * Connects to the communication framework under an app name and key, finds the clients that accept
 * facade elements, and sends DDLS bytes to each of them. Connect must run before sending: it
 * creates the communicator with a DcfCommunicationHandler, which forwards framework callbacks to
 * the public delegates here. Client IDs come from a feature request for the AcceptFacadeElement
 * flag, and client names come from per-client information messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landeno.Communication.Net;

namespace Landeno.Tgl.Data.Ddls
{
  public class DdlsToDcfSender : IDisposable
  {
    public string AppName { get; protected set; }
    public string AppDescription { get; protected set; }
    public string DcfKey { get; protected set; }
    public ICommunicator Communicator { get; protected set; }

    public Action<Dcf.DcfConnectionInfo> OnConnected;
    public Action OnDisconnected;
    public Action OnRejected;
    public Action OnMessageReceived;
    public Action OnSendSuccessful;

    protected bool Disposed;

    public DdlsToDcfSender(string appName, string appDescription, string dcfKey)
    {
      AppName = appName;
      AppDescription = appDescription;
      DcfKey = dcfKey;
    }

    public void Connect()
    {
      // A repeat Connect destroys the earlier communicator before it creates a new one.
      if (Communicator != null && !Disposed)
        Framework.DestroyCommunicator(Communicator);
      var communicationHandler = new Dcf.DcfCommunicationHandler(this);
      Communicator = Framework
        .CreateCommunicator(AppName,
          communicationHandler,
          DcfKey,
          FlagTypes.All);
    }

    public bool SendDdls(byte[] ddlsContent)
    {
      // Returns false only when Connect has not run. A true result does not mean that any client
      // got the data, because sending to zero clients, or sends that fail, still return true.
      if (Communicator == null)
        return false;

      SendDataMessage(ddlsContent);

      return true;
    }

    public IEnumerable<string> GetClientNames()
    {
      IEnumerable<string> clientIds = GetClientIds();

      List<string> clientNames = new List<string>();
      Message clientInfo;
      foreach (string clientId in clientIds)
      {
        // Clients whose information cannot be fetched are skipped. A client message with several
        // Name parts adds each of them.
        if (!Communicator.GetClientInformation(clientId, out clientInfo))
          continue;
        clientNames.AddRange(clientInfo.Parts.Where(part => part.Name == "Name").Select(part => part.String()));
      }
      return clientNames;
    }

    public IEnumerable<string> GetClientIds()
    {
      var featureResponse = Communicator == null ? null : RequestFacadeFeature();

      if (featureResponse == null)
        return Enumerable.Empty<string>();

      // Only ID parts nested inside Client parts are taken. The query is lazy and is evaluated
      // again each time the result is enumerated.
      var clientIds = featureResponse.Parts.Where(part => part.Name == "Client").SelectMany(part => part.Parts)
        .Where(part => part.Name == "ID").Select(part => part.String());
      return clientIds;
    }

    protected void SendDataMessage(byte[] content)
    {
      // One message is built and sent per client, and OnSendSuccessful fires for each send that
      // succeeded.
      var clientIds = GetClientIds();
      foreach (string clientId in clientIds)
      {
        var dataCreator = new MessageCreator(MessageTypes.FacadeElementData);
        dataCreator.AddPart("FacadeData", content);
        var message = dataCreator.Create();
        if (Communicator.Send(clientId, message) && OnSendSuccessful != null)
          OnSendSuccessful();
      }
    }

    protected Message RequestFacadeFeature()
    {
      var messageCreator = new MessageCreator(MessageTypes.FeatureRequestAny);
      messageCreator.AddPart("Flag", FlagTypes.AcceptFacadeElement);
      var requestMessage = messageCreator.Create();
      Message response;
      var sendResult = Communicator.Send(requestMessage, out response);
      // A failed request yields null, which GetClientIds treats as having no clients.
      if (!sendResult)
        return null;
      return response;
    }

    /// <summary>
    /// Dispose using the IDisposable pattern.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Dispose the connection.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // Repeat calls, and calls with disposing set to false, do nothing, so the communicator is
      // destroyed at most once.
      if (Disposed || !disposing)
        return;

      Framework.DestroyCommunicator(Communicator);
      Disposed = true;
    }
  }
}
