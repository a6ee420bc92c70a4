namespace ControlledGoods.ViewModels.Auth
{
    /// <summary>
    /// The sign-in request body; the names are the JSON names the API reads.
    /// </summary>
    public class AuthUserClientCredentialsRequest
    {
        public string login_id { get; set; } = string.Empty;
        public string password { get; set; } = string.Empty;
        public string domain { get; set; } = string.Empty;
        public string app { get; set; } = string.Empty;
        public string group_code { get; set; } = string.Empty;
    }

    /// <summary>
    /// The sign-in answer: the access token the client stores.
    /// </summary>
    public class AuthUserClientCredentialsResponse
    {
        public string access_token { get; set; } = string.Empty;
    }
}
