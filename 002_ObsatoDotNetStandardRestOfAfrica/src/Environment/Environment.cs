/*
 * Lists the target environments a client can pick, numbered 1 to 4, so the default value 0 matches
 * no name.
 */
using System;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment
{
  public enum Environment : int
  {
    Uat = 1,
    Sit = 2,
    Prod = 3,
    Stub = 4
  }
}
