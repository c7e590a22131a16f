// Stand-in for the shop web API's plumbing: the ResponseDTO envelope, JSON bodies, bearer tokens and languages.
using System.Text;
using Newtonsoft.Json;
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// Error codes put in ResponseDTO.ApplicationErrorCode.
    /// </summary>
    public static class ErrorCode
    {
        public const int None = 0;
        public const int InvalidData = 1;
        public const int NotFound = 2;
        public const int Unauthorized = 3;
        public const int Conflict = 4;
        public const int NotAllowed = 5;
    }

    /// <summary>
    /// Helpers shared by the endpoints. Bodies are read and written with Newtonsoft.Json, as the
    /// app's WelnoZaAPI does.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// A 200 answer with the payload in the envelope.
        /// </summary>
        public static IResult Ok<T>(T payload)
        {
            return Envelope(StatusCodes.Status200OK, new ResponseDTO<T> { Payload = payload });
        }

        /// <summary>
        /// An answer with the given HTTP status whose envelope carries the error and the payload
        /// (default: false, 0 or null).
        /// </summary>
        public static IResult Fail<T>(int httpStatus, int errorCode, string message, T payload = default)
        {
            var body = new ResponseDTO<T>
            {
                ApplicationErrorCode = errorCode,
                UserErrorMessage = message,
                DeveloperErrorMessage = message,
                Payload = payload
            };
            return Envelope(httpStatus, body);
        }

        /// <summary>
        /// 401 for a request without a known bearer token.
        /// </summary>
        public static IResult Unauthorized()
        {
            return Fail<object>(StatusCodes.Status401Unauthorized, ErrorCode.Unauthorized, "Sign in first.");
        }

        private static IResult Envelope<T>(int httpStatus, ResponseDTO<T> body)
        {
            return Results.Text(JsonConvert.SerializeObject(body), "application/json", Encoding.UTF8, httpStatus);
        }

        /// <summary>
        /// The JSON body as T, or default when it is empty or not valid JSON.
        /// </summary>
        public static async Task<T> ReadBody<T>(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body, Encoding.UTF8);
            string text = await reader.ReadToEndAsync();
            if (string.IsNullOrWhiteSpace(text))
            {
                return default;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return default;
            }
        }

        /// <summary>
        /// Scheme and host the request came to, e.g. "http://127.0.0.1:5080"; every address in an
        /// answer starts with it.
        /// </summary>
        public static string BaseUrl(HttpRequest request)
        {
            return request.Scheme + "://" + request.Host.Value;
        }

        /// <summary>
        /// "ru" when the first Accept-Language entry is Russian (the app sends "ru-RU"), else "en".
        /// </summary>
        public static string Language(HttpRequest request)
        {
            string header = request.Headers.AcceptLanguage.ToString();
            return header.Trim().StartsWith("ru", StringComparison.OrdinalIgnoreCase) ? "ru" : "en";
        }

        /// <summary>
        /// The token of an "Authorization: Bearer ..." header, or null.
        /// </summary>
        public static string BearerToken(HttpRequest request)
        {
            string header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string token = header.Substring("Bearer ".Length).Trim();
            return token.Length == 0 ? null : token;
        }

        /// <summary>
        /// The text for the language, falling back to English.
        /// </summary>
        public static string Localized(Dictionary<string, string> texts, string language)
        {
            if (texts == null)
            {
                return null;
            }
            if (texts.TryGetValue(language, out string text))
            {
                return text;
            }
            return texts.TryGetValue("en", out string english) ? english : null;
        }
    }
}
