/*
 * Wraps the gateway's sign-in operations: a handshake that derives a session key from the device
 * identifier, credential and fingerprint logins, security-answer and one-time-password checks,
 * terms acceptance, fingerprint registration and logout. Each public method builds a string
 * dictionary of parameters, lets GatewayClientInformation add client details to it, and hands it
 * to the shared RequestManager with an operation code, two crypto methods and the environment URL.
 * Handshake is the only method here that changes RequestManager state, through SetKey; every other
 * send passes Key for both crypto methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
  internal class Logon : ServiceBase, ILogon
  {
    public Logon(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
    {
    }

    /// <summary>
    /// Derives the key from DeviceIdentifier, stores it on RequestManager, then sends the
    /// identifier as the imei parameter. Because SetKey runs before the send, this request, which
    /// names Key as its second crypto method, already sees the new key.
    /// </summary>
    public Task<GatewayClientResponse<HandshakeResponse>> Handshake(HandshakeRequest request)
    {
      var imei = request.DeviceIdentifier;
      // A null identifier throws ArgumentNullException from the encoder. Any identifier shorter
      // than 18 characters makes Substring in GetCryptographyKey throw.
      string key = GetCryptographyKey(imei);
      RequestManager.SetKey(key);

      var requestParams = new Dictionary<string, string>
      {
        { "imei", imei }
      };
      GatewayClientInformation.IncludeInformation(requestParams);
      // ClearText as the first crypto method sets this call apart from the rest of the class.
      return RequestManager.SendRequest<HandshakeResponse>("OP0001", requestParams,
        RequestResponseCryptoKeyMethod.ClearText, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<AccountHolderResponse>> Login(LoginRequest request) {
      // Surrounding spaces are trimmed before sending. A null Username or Password throws
      // NullReferenceException before any request goes out. IsRvmp is passed unchanged.
      var requestParams = new Dictionary<string, string> {
        { "usrNam", request.Username.Trim() },
        { "pass", request.Password.Trim() },
        { "isRvmp", request.IsRvmp }
      };
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<AccountHolderResponse>("OP0100", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<AccountHolderResponse>> VerifySecurityAnswer(VerifySecurityAnswerRequest request) {
      var requestParams = new Dictionary<string, string> {
        { "sqa", request.Sqa }
      };
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<AccountHolderResponse>("OP0102", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<AccountHolderResponse>> AcceptTermsAndConditions(){
      var requestParams = new Dictionary<string, string>();
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<AccountHolderResponse>("OP0106", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <summary>
    /// Unlike its neighbours, this method awaits the send. An exception from GetStringDictionary or
    /// IncludeInformation is therefore captured in the returned task instead of being thrown
    /// straight from the call.
    /// </summary>
    public async Task<GatewayClientResponse<RegisterFingerprintResponse>> RegisterFingerprint(RegisterFingerprintRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return await RequestManager.SendRequest<RegisterFingerprintResponse>("OP0130", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<UnregisterFingerprintResponse>> UnregisterFingerprint(UnregisterFingerprintRequest request) {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<UnregisterFingerprintResponse>("OP0130", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    public Task<GatewayClientResponse<AccountHolderResponse>> LoginWithFingerprint(LoginWithFingerprintRequest request)
    {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<AccountHolderResponse>("OP0131", requestParams,
        RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <inheritdoc />
    public Task<GatewayClientResponse<LogoutResponse>> Logout()
    {
      var requestParams = new Dictionary<string, string>();
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<LogoutResponse>("OP0104", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    public Task<GatewayClientResponse<AccountHolderResponse>> ConfirmOneTimePassword(ValidateOneTimePasswordRequest request) {
      var requestParams = RequestHelper.GetStringDictionary(request);
      GatewayClientInformation.IncludeInformation(requestParams);
      return RequestManager.SendRequest<AccountHolderResponse>("OP0101", requestParams,
          RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
    }

    /// <summary>
    /// Example: a 20-character identifier yields a 20-character shifted string, and the key is its
    /// characters at indexes 2 to 17. An empty result from a failed encoding makes Substring throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private string GetCryptographyKey(string deviceIdentifier) {
      var key = GetAsciiEncodedKey(deviceIdentifier);
      // Skip the first two characters of the key and take the next 16
      return key.Substring(2, 16);
    }

    /// <summary>
    /// Encodes the supplied string as ASCII and shifts each byte down by three.
    /// </summary>
    private static string GetAsciiEncodedKey(string key)
    {
      // The exception fallback makes GetBytes throw EncoderFallbackException on any non-ASCII
      // character instead of substituting a replacement byte.
      var encoding = Encoding.GetEncoding(
          "us-ascii",
          new EncoderExceptionFallback(),
          new DecoderExceptionFallback());

      var encodedKey = new StringBuilder();
      try
      {
        // GetBytes converts the whole string before the loop starts. A non-ASCII character
        // therefore stops the method before anything is appended.
        var boxBytes = encoding.GetBytes(key);
        foreach (var b in boxBytes)
        {
          // For example, '3' (0x33) becomes '0' (0x30) and 'D' becomes 'A'.
          encodedKey.Append((char)(b - 3));
        }
      }
      catch (EncoderFallbackException)
      {
        // If the encoder fails, return what we have, which at worst is ""
      }

      return encodedKey.ToString();
    }
  }
}
