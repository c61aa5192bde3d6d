/*
 * Gives an email and an access token, id tokens and authorization codes for a server client id,
 * and takes a rationale string.
 */
namespace GooglePlayGames {
    using GooglePlayGames.Native;

    internal interface TokenClient {
        string GetEmail();
        string GetAccessToken();
        string GetAuthorizationCode(string serverClientId);
        string GetIdToken(string serverClientId);
        void SetRationale(string rationale);
    }
}
