/*
 * Carries the server version and accepted flags reported on connection;
 * DcfCommunicationHandler.OnConnected builds it and hands it to DdlsToDcfSender.OnConnected.
 */
using System.Collections.Generic;

namespace Landeno.Tgl.Data.Ddls.Dcf
{
  public class DcfConnectionInfo
  {
    public System.Version Version { get; set; }
    public IEnumerable<string> AcceptedFlags { get; set; }

    public DcfConnectionInfo(System.Version version, IEnumerable<string> acceptedFlags)
    {
      Version = version;
      AcceptedFlags = acceptedFlags;
    }
  }
}
