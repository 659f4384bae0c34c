/*
 * Carries an authentication outcome as a success flag plus a message.
 */
namespace LorvoVio.Model
{
    public class AuthenticationResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
