/*
 * The gateway wire protocol, as the client speaks it (the stand-in server mirrors it).
 *
 * Request: POST to the environment's Url (one endpoint per environment), content type
 * application/x-www-form-urlencoded, with these form fields:
 *   opCde   the operation code, e.g. OP0100
 *   lang    LanguageIdentifier (sw, en or fr)
 *   reqEnc  0 when the request is ClearText, 1 when it is Key
 *   resEnc  0 when the response is ClearText, 1 when it is Key
 *   payload the request parameters (the BMB_* client details included) written as k1=v1&k2=v2,
 *           keys and values escaped with Uri.EscapeDataString, entries with a null value left
 *           out; when reqEnc is 1 this text is encrypted and the field holds the cipher text.
 * With a file argument the request is multipart/form-data instead: the same five fields as text
 * parts, then one part per file entry (part name and file name = the entry's key, content = the
 * UTF-8 bytes of its value). File parts are not encrypted.
 *
 * Cipher, both directions: AES-128-CBC with PKCS7 padding. The key is the 16 ASCII bytes of the
 * string given to SetKey (the handshake derives it from the device identifier). A random 16-byte
 * IV goes before the cipher text, and the whole is written as URL-safe base64 ("+" as "-", "/" as
 * "_", "=" padding kept), as StringHelper.GetBase64String writes it.
 *
 * Session: a cookie. The gateway sets it on its answer to the handshake OP0001 (which is sent
 * ClearText and carries imei = the device identifier, from which the gateway derives the same
 * key); ObsatoHttpClient's cookie container sends it back with every later request.
 *
 * Response: HTTP 200; the body is the UTF-8 JSON envelope {"payHdr":{…},"payData":…} when resEnc
 * is 0, else the ASCII text of the URL-safe base64 of IV + cipher text of those bytes. The
 * envelope is read by GatewayClientResponseCreator, which URL-unescapes it first.
 *
 * Failures, mapped to DataTypes exceptions: HTTP 401 (the cookie names no session the gateway
 * knows) -> SessionExpiredException; 503 -> MaintenanceModeException; 404, 502, 504 ->
 * NoServiceException; any other failure status -> ServerException; host name not found ->
 * DomainNameResolutionException; connection refused, dropped or timed out -> NoServiceException;
 * certificate refused by the pins -> TrustException; a body that can't be decrypted or parsed ->
 * TechnicalException. The gateway's own result codes are mapped by GatewayClientResponseCreator.
 *
 * Around each exchange: the user interaction check is stopped while the request is out and
 * started again when it is over, whatever the outcome; each answered request restarts the session
 * manager's inactivity timer, since it also keeps the gateway session alive; the operation code is
 * left as an analytics breadcrumb and a failure is reported to analytics before it is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway
{
  /// <summary>
  /// Sends every gateway operation: frames and encrypts the request, posts it, decrypts and reads
  /// the reply, lets a one-time password step complete it, and hands it to the response handlers.
  /// </summary>
  public class RequestManager
  {
    private const int InitializationVectorLength = 16;

    private readonly HttpClientService _httpClientService;
    private byte[] _key;

    /// <summary>
    /// Sent with every request as the lang field, e.g. sw, en or fr.
    /// </summary>
    public string LanguageIdentifier { get; set; }

    public RequestManager(HttpClientService httpClientService, string languageIdentifier)
    {
      _httpClientService = httpClientService;
      LanguageIdentifier = languageIdentifier;
    }

    /// <summary>
    /// Sets the 16-character key that encrypts every Key request and decrypts every Key response
    /// from now on.
    /// </summary>
    public void SetKey(string key)
    {
      _key = Encoding.ASCII.GetBytes(key);
    }

    /// <summary>
    /// Sends the operation to the endpoint and returns the gateway's response; the gateway's error
    /// codes and the transport's failures are thrown as DataTypes exceptions.
    /// </summary>
    /// <param name="opCode">operation code, e.g. OP0100</param>
    /// <param name="requestParameters">request fields, client details included</param>
    /// <param name="requestEncryption">whether the request fields are encrypted</param>
    /// <param name="responseEncryption">whether the response is encrypted</param>
    /// <param name="endPoint">the environment's URL</param>
    /// <param name="file">upload data sent as file parts, or null</param>
    public async Task<GatewayClientResponse<T>> SendRequest<T>(string opCode, Dictionary<string, string> requestParameters, RequestResponseCryptoKeyMethod requestEncryption, RequestResponseCryptoKeyMethod responseEncryption, string endPoint, Dictionary<string, string> file = null) where T : class
    {
      await StateGatewayClient.RaiseEventStopMonitoringUserInteraction();
      try
      {
        StateGatewayClient.Analytics?.LeaveBreadcrumb(opCode);
        Log.Print(opCode + " to " + endPoint);

        var content = CreateContent(opCode, requestParameters, requestEncryption, responseEncryption, file);
        var httpResponse = await PostAsync(endPoint, content);
        var responseBytes = ReadResponseBytes(opCode, httpResponse, responseEncryption);
        var response = CreateResponse<T>(opCode, responseBytes);

        StateGatewayClient.SessionManager?.InactivitySessionExtend();

        response = await response.HandleOneTimePasswordResponse();
        StateGatewayClient.CallResponseHandlers(response);

        return response;
      }
      catch (Exception exception)
      {
        StateGatewayClient.Analytics?.ReportWarningError(exception);
        throw;
      }
      finally
      {
        await StateGatewayClient.RaiseEventStartMonitoringUserInteraction();
      }
    }

    private HttpContent CreateContent(string opCode, Dictionary<string, string> requestParameters, RequestResponseCryptoKeyMethod requestEncryption, RequestResponseCryptoKeyMethod responseEncryption, Dictionary<string, string> file)
    {
      var payload = string.Join("&", requestParameters
        .Where(parameter => parameter.Value != null)
        .Select(parameter => Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value)));
      if (requestEncryption == RequestResponseCryptoKeyMethod.Key)
      {
        payload = Encrypt(payload);
      }

      var fields = new List<KeyValuePair<string, string>>
      {
        new KeyValuePair<string, string>("opCde", opCode),
        new KeyValuePair<string, string>("lang", LanguageIdentifier),
        new KeyValuePair<string, string>("reqEnc", requestEncryption == RequestResponseCryptoKeyMethod.Key ? "1" : "0"),
        new KeyValuePair<string, string>("resEnc", responseEncryption == RequestResponseCryptoKeyMethod.Key ? "1" : "0"),
        new KeyValuePair<string, string>("payload", payload)
      };

      if (file == null)
      {
        return new FormUrlEncodedContent(fields);
      }

      var multipart = new MultipartFormDataContent();
      foreach (var field in fields)
      {
        multipart.Add(new StringContent(field.Value ?? string.Empty), field.Key);
      }
      foreach (var upload in file)
      {
        multipart.Add(new ByteArrayContent(StringHelper.GetBytes(upload.Value ?? string.Empty)), upload.Key, upload.Key);
      }
      return multipart;
    }

    private async Task<HttpClientServiceResponse> PostAsync(string endPoint, HttpContent content)
    {
      try
      {
        return await _httpClientService.PostAsync(endPoint, content);
      }
      catch (HttpRequestException exception)
      {
        switch (exception.HttpRequestError)
        {
          case HttpRequestError.NameResolutionError:
            throw new DomainNameResolutionException("The address of the service could not be found.", false, exception);
          case HttpRequestError.SecureConnectionError:
            throw new TrustException("The connection to the service could not be trusted.", false, exception);
          default:
            throw new NoServiceException("The service could not be reached. Please try again later.", false, exception);
        }
      }
      catch (TaskCanceledException exception)
      {
        // No call passes a cancellation token, so a cancelled send is the client's timeout.
        throw new NoServiceException("The service did not answer in time. Please try again later.", false, exception);
      }
    }

    private byte[] ReadResponseBytes(string opCode, HttpClientServiceResponse response, RequestResponseCryptoKeyMethod responseEncryption)
    {
      if (!response.IsSuccessStatusCode)
      {
        switch (response.StatusCode)
        {
          case HttpStatusCode.Unauthorized:
            throw new SessionExpiredException("Your session has expired. Please log in again.");
          case HttpStatusCode.ServiceUnavailable:
            throw new MaintenanceModeException("The service is under maintenance. Please try again later.");
          case HttpStatusCode.NotFound:
          case HttpStatusCode.BadGateway:
          case HttpStatusCode.GatewayTimeout:
            throw new NoServiceException("The service could not be reached. Please try again later.");
          default:
            throw new ServerException("The service could not complete the request (" + (int)response.StatusCode + " " + response.ReasonPhrase + ").");
        }
      }

      if (responseEncryption != RequestResponseCryptoKeyMethod.Key)
      {
        return response.ContentBytes;
      }

      try
      {
        return Decrypt(Encoding.ASCII.GetString(response.ContentBytes));
      }
      catch (Exception exception) when (exception is FormatException || exception is CryptographicException || exception is ArgumentException)
      {
        throw new TechnicalException(nameof(RequestManager) + "." + opCode, null, "The response could not be decrypted.", exception);
      }
    }

    private static GatewayClientResponse<T> CreateResponse<T>(string opCode, byte[] responseBytes) where T : class
    {
      try
      {
        return GatewayClientResponseCreator.CreateGatewayClientResponse<T>(responseBytes);
      }
      catch (JsonException exception)
      {
        throw new TechnicalException(nameof(RequestManager) + "." + opCode, null, "The response could not be read.", exception);
      }
    }

    private string Encrypt(string text)
    {
      using (var aes = Aes.Create())
      {
        aes.Key = _key;
        var initializationVector = RandomNumberGenerator.GetBytes(InitializationVectorLength);
        var cipherText = aes.EncryptCbc(StringHelper.GetBytes(text), initializationVector, PaddingMode.PKCS7);
        return StringHelper.GetBase64String(initializationVector.Concat(cipherText).ToArray());
      }
    }

    private byte[] Decrypt(string base64Text)
    {
      var bytes = Convert.FromBase64String(base64Text.Trim().Replace("-", "+").Replace("_", "/"));
      using (var aes = Aes.Create())
      {
        aes.Key = _key;
        return aes.DecryptCbc(
          bytes.AsSpan(InitializationVectorLength),
          bytes.AsSpan(0, InitializationVectorLength),
          PaddingMode.PKCS7);
      }
    }
  }
}
