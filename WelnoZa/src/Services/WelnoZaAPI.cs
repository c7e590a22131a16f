/*
 * Turns app actions such as sign-up, login, profile edits, star browsing and search, orders,
 * payments and support messages into JSON requests to the shop's web API, and hands back view
 * models or plain values. Most methods follow one path: build the request, await the response and,
 * on a success status, pass the body to ProcessPayload, which unwraps the Payload of the
 * ResponseDTO envelope and hides the loading dialog. The shared state lives outside this class:
 * the bearer token and profile fields on CurrentUser, reached through the static import of
 * WelnoZa.Models.User, and the request culture on TranslationManager. Login has to succeed before
 * the token-protected calls, because it stores the token that later requests read and then fills
 * the profile through GetProfile and FillUserData.
 */
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using WelnoZa.Core;
using System.Net.Http.Headers;
using WelnoZa.Infrastructure.Helpers;
using Xamarin.Essentials;
using FFImageLoading.Forms;
using static WelnoZa.Models.User;

namespace WelnoZa.Services
{
    /// <summary>
    /// Stateless wrapper over the shop's web API. Each call builds its own HttpClient from
    /// WelnoZaApiUrl, sends the current UI culture as Accept-Language, and sends the stored bearer
    /// token when the endpoint needs one. Failures never throw to callers; they come back as null,
    /// false, an empty string or an empty collection.
    /// </summary>
    public static class WelnoZaAPI
    {
        /// <summary>
        /// Base address for every request; the relative paths below are resolved against it. The
        /// WELNOZA_API_URL environment variable, when set, takes the named address's place.
        /// </summary>
        public static string WelnoZaApiUrl => Environment.GetEnvironmentVariable("WELNOZA_API_URL") ?? "https://celebrity-videos.example";
        static WelnoZaAPI ()
        {

        }

        /// <summary>
        /// Reads the app settings with the bearer and culture headers but does not show the loading
        /// dialog; ProcessPayload still calls HideLoading on the success path. The result is the
        /// unwrapped settings, or null for a non-success status, an exception or an unreadable
        /// envelope.
        /// </summary>
        public static async Task<ApplicationSettingsDTO> GetSettings()
        {
            try
            {
                // The path starts with a slash, so it replaces any path part of the base address
                // and keeps only its scheme, host and port; a base of host/app with this path
                // resolves to host/api/v1/mobile-app/settings. Every method in this class builds
                // its paths the same way.
                var uri = $"/api/v1/mobile-app/settings";

                // The collection initializer on AcceptLanguage adds one entry to the existing
                // header collection instead of replacing it, so a culture such as en-US goes out
                // as Accept-Language: en-US. The token is read from CurrentUser when the client is
                // built, so a later login does not change this request.
                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                // IsSuccessStatusCode is true only for statuses 200 to 299; every other status
                // skips unwrapping and ends in null.
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    return ProcessPayload<ApplicationSettingsDTO>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return null;
            }
            catch (Exception ex)
            {
                // Any exception lands here and becomes null, including a base address from the
                // environment variable that does not parse as a Uri and a failed connection.
                return null;
            }
        }

        /// <summary>
        /// Shows the loading dialog before the request. ProcessPayload hides it on success; a
        /// non-success status or an exception hides it here.
        /// </summary>
        public static async Task<bool> Registration(string firstName,
            string lastName,
            string email,
            string phoneNumber,
            DateTime birthday,
            string password,
            string country)
        {
            // Returns true only when the server answers with a success status and a positive
            // integer payload; every other outcome gives false.
            try
            {
                UserDialogsHelper.ShowLoading();

                string uri = "/api/v1/accounts/registration";

                // Each argument maps one-to-one onto RegistrationDTO, and nothing is checked or
                // trimmed here before it is sent.
                var dto = new RegistrationDTO
                {
                    Country = country,
                    FirstName = firstName,
                    LastName = lastName,
                    Email  = email,
                    PhoneNumber = phoneNumber,
                    Birthday = birthday,
                    Password = password
                };
            

                var json = JsonConvert.SerializeObject(dto);

                // Only Accept-Language is added and there is no Authorization header, so this
                // request goes out without a bearer token.
                var client = new HttpClient { BaseAddress = new Uri(WelnoZaApiUrl) };
                // StringContent with Encoding.UTF8 and this media type sends Content-Type
                // application/json with charset utf-8.
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                client.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture));
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // The payload is read as an int. ProcessPayload returns 0 when the envelope
                    // cannot be read, so an unreadable body counts as a failed registration. For
                    // example, a payload of 42 returns true, while a missing payload gives 0 and
                    // returns false.
                    int userId = ProcessPayload<int>(result);
                    return userId > 0;
                }

                var error = await response.Content.ReadAsStringAsync();
                UserDialogsHelper.HideLoading();
                return false;
            }
            catch (Exception ex)
            {
                // This is reached for a malformed base address, a network failure or any other
                // exception, and the dialog that was shown is closed before false is returned.
                UserDialogsHelper.HideLoading();
                return false;
            }

        }

        /// <summary>
        /// Posts the credentials and the device token. On a non-empty token it stores the token,
        /// loads the profile, stores the credentials and returns true. It does not show the loading
        /// dialog itself but calls HideLoading on every exit, so it can follow a caller's
        /// ShowLoading, and ChangePassword's re-login can also use it.
        /// </summary>
        public static async Task<bool> Login(string username, string password, string deviceToken )
        {
            try
            {
                var uri = $"/api/v1/accounts/login";

                var dto = new LoginDTO
                {
                    Username = username,
                    Password = password,
                    DeviceToken = deviceToken
                };

                // Serialized with Json.NET defaults, so the property names go out exactly as
                // LoginDTO declares them.
                var json = JsonConvert.SerializeObject(dto);

                var client = new HttpClient { BaseAddress = new Uri(WelnoZaApiUrl) };
                var content = new StringContent(json, Encoding.UTF8, "application/json");
                client.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture));
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    // The payload is the bearer token string. A null from an unreadable envelope
                    // and an empty string are both treated as a failed login.
                    string token = ProcessPayload<string>(result);

                    if (!string.IsNullOrEmpty(token))
                    {

                        // This has to run before GetProfile, which builds its Authorization header
                        // from CurrentUser.AuthorizationToken. In the opposite order the profile
                        // request would carry the previous token, or none.
                        CurrentUser.AuthorizationToken = token;
                        // This fills CurrentUser through FillUserData. Its returned profile is
                        // discarded, so the login result depends only on the token.
                        await GetProfile();

                        // This line is reached only after a non-empty token has been stored, so
                        // the username and password are handed to StoreCredentials only for a
                        // login the server accepted.
                        CurrentUser.StoreCredentials(username, password);

                        UserDialogsHelper.HideLoading();
                        return true;
                    }
                    else
                    {
                        UserDialogsHelper.HideLoading();
                        return false;
                    }
                    
                }

                UserDialogsHelper.HideLoading();
                var error = await response.Content.ReadAsStringAsync();
                return false;
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
                return false;
            }

        }

        /// <summary>
        /// Fetches the signed-in user's profile with the stored token, copies it onto CurrentUser
        /// and returns it. It returns null for a non-success status, an exception or an unreadable
        /// envelope, and in those cases CurrentUser keeps its earlier values.
        /// </summary>
        public static async Task<ProfileDTO> GetProfile()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/accounts/profile";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // ProcessPayload has already hidden the loading dialog that was shown at the
                    // start of this method.
                    ProfileDTO profile = ProcessPayload<ProfileDTO>(content);

                    // Guards FillUserData against dereferencing the null that ProcessPayload
                    // returns when the envelope cannot be read.
                    if (profile!= null)
                    {
                        FillUserData(profile);

                        return profile;

                    }else
                    {
                        return null;
                    }
                }

                var json = await response.Content.ReadAsStringAsync();
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Makes eight unconditional assignments, so whatever the profile holds, null included,
        /// replaces the local value. The DTO's ProfilePhotoUrl and CurrentCurrency are stored under
        /// the names PhotoUrl and Currency. GetProfile is the only caller, and it calls this only
        /// for a non-null profile.
        /// </summary>
        private static void FillUserData(ProfileDTO profile)
        {
            CurrentUser.FirstName = profile.FirstName;
            CurrentUser.LastName = profile.LastName;
            CurrentUser.Email = profile.Email;
            CurrentUser.PhotoUrl = profile.ProfilePhotoUrl;
            CurrentUser.Currency = profile.CurrentCurrency;
            CurrentUser.PhoneNumber = profile.PhoneNumber;
            CurrentUser.Country = profile.Country;
            CurrentUser.Birthday = profile.Birthday;

        }

        /// <summary>
        /// Sends the edited profile fields with PUT. When the server's payload is true it reloads
        /// the profile, so CurrentUser then reflects the server's copy rather than the arguments.
        /// Email is not among the fields set on the DTO, and the photo travels as base64 inside the
        /// JSON body.
        /// </summary>
        public static async Task<bool> UpdateProfile(string firstName,
            string lastName,
            string phoneNumber,
            DateTime birthday,
            string country,
            string currentCurrency,
            byte[] photoData = null
            )
        {
            try
            {
                UserDialogsHelper.ShowLoading();
                var uri = $"/api/v1/accounts/profile";

                // Stays as the empty string when no photo is given or the array has zero length,
                // and that empty string is sent rather than null. For example, the bytes 1, 2, 3
                // become AQID.
                string base64 = string.Empty;

                if (photoData != null && photoData.Length > 0)
                {
                    try
                    {
                        base64 = Convert.ToBase64String(photoData);
                    }
                    catch (Exception ex)
                    {

                    }
                }

                var dto = new ProfileDTO
                {
                    FirstName = firstName,
                    LastName = lastName,
                    Birthday = birthday,
                    PhoneNumber = phoneNumber,
                    Country = country,
                    ProfilePhotoBase64 = base64,
                    CurrentCurrency = currentCurrency
                
                };

                // The DTO is serialized before the client exists; the order of the two steps has
                // no effect on the request.
                var json = JsonConvert.SerializeObject(dto);

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken)

                        ,AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PutAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {

                    var resultContent = await response.Content.ReadAsStringAsync();
                    bool result = ProcessPayload<bool>(resultContent);

                    // The profile is reloaded only when the payload is true. GetProfile shows the
                    // loading dialog again, and its own call to ProcessPayload hides it.
                    if (result)
                    {
                        await GetProfile();
                    }
                    // The update result is returned as it is, whatever the follow-up GetProfile
                    // did.
                    return result;
                }

                var error = await response.Content.ReadAsStringAsync();
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the single newPassword argument for both NewPassword and ConfirmNewPassword, so the
        /// two always match here. Any comparison with a confirmation the user typed has to happen
        /// before this call.
        /// </summary>
        public static async Task<bool> ChangePassword(string oldPassword, string newPassword)
        {
            try
            {
                UserDialogsHelper.ShowLoading();
                var uri = $"/api/v1/accounts/change-password";


                var dto = new ChangePasswordDTO
                {
                    NewPassword = newPassword,
                    ConfirmNewPassword = newPassword,
                    CurrentPassword = oldPassword

                };

                var json = JsonConvert.SerializeObject(dto);

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}

                    }
                };

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                
                // The change goes out as PUT with the bearer token of the current session, which
                // identifies whose password is changed.
                var response = await client.PutAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {

                    var resultContent = await response.Content.ReadAsStringAsync();
                    // A true payload means the server accepted the change. False comes from a
                    // false payload or from an envelope that cannot be read.
                    bool result = ProcessPayload<bool>(resultContent);

                    if (result)
                    {
                        // After a successful change, this signs in again with CurrentUser.Email,
                        // as last filled by FillUserData, and the new password, so a fresh token
                        // and the stored credentials replace the old ones. The device token is
                        // passed as an empty string. The re-login's bool is discarded, so this
                        // method's result reflects only the password change.
                        await Login(CurrentUser.Email, newPassword, "");
                    }

                    return result;
                }

                var error = await response.Content.ReadAsStringAsync();
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        
       /// <summary>
       /// This is async void, so callers cannot await it and exceptions cannot reach them. All
       /// errors are swallowed here, and the response is never inspected; the loading dialog is
       /// hidden either way.
       /// </summary>
       public static async void AttachDeviceTokenToUser(string deviceToken )
        {
            try
            {
                UserDialogsHelper.ShowLoading();
                var uri = $"/api/v1/accounts/device/token";


                // DeviceToken is the only field sent. The account it belongs to is carried by the
                // Authorization header, so a token has to be stored before this is called.
                var dto = new AttachDeviceTokenDTO
                {
                    DeviceToken = deviceToken
                

                };

                var json = JsonConvert.SerializeObject(dto);

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}

                    }
                };

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PutAsync(uri, content);
                UserDialogsHelper.HideLoading();
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
            }
        }

        /// <summary>
        /// Returns a Task, so unlike AttachDeviceTokenToUser it can be awaited, but it reports
        /// nothing: the response is not read and exceptions are swallowed. The code goes into the
        /// path unescaped, so en gives /api/v1/accounts/profile/language/en, and the PUT has no
        /// body. The Accept-Language header still carries the culture that was current before the
        /// change.
        /// </summary>
        public static async Task SetUserLanguage(string languageCode)
        {
            try
            {
                UserDialogsHelper.ShowLoading();
                var uri = $"/api/v1/accounts/profile/language/{languageCode}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                // PutAsync accepts null content, so the request is sent with no body.
                var response = await client.PutAsync(uri, null);
                UserDialogsHelper.HideLoading();
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
            }
        }

        /// <summary>
        /// Returns a mapped StarViewModel, or a new empty StarViewModel on any failure, so callers
        /// cannot test for null to detect an error.
        /// </summary>
        public static async Task<StarViewModel> GetStarProfile(int id)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, id 7 gives /api/v1/stars/7. That is one segment after stars,
                // against two for GetStars and three for GetStarsByCategory.
                var uri = $"/api/v1/stars/{id}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken)
                        ,AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    StarProfileDTO star = ProcessPayload<StarProfileDTO>(content);

                    if (star != null)
                    {
                        // Mapper.GetModel turns the DTO into the view model the UI binds to; this
                        // is the only success path.
                        return Mapper.GetModel(star);

                    }
                    else
                    {
                        return new StarViewModel();
                    }
                }

                var json = await response.Content.ReadAsStringAsync();
                return new StarViewModel();
            }
            catch (Exception ex)
            {
                return new StarViewModel();
            }
        }

        /// <summary>
        /// Requests one page of stars, with the two numbers taken in the order they appear in the
        /// path. A null payload, a non-success status and an exception all return an empty list
        /// rather than null.
        /// </summary>
        public static async Task<List<StarViewModel>> GetStars(int limit, int offset)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, limit 20 and offset 40 give /api/v1/stars/20/40.
                var uri = $"/api/v1/stars/{limit}/{offset}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    // Extenstions.Convert maps each StarProfileDTO to a StarViewModel, and a null
                    // payload is replaced with an empty list.
                    return stars != null ? Extenstions.Convert(stars) : new List<StarViewModel>();

                }

                var json = await response.Content.ReadAsStringAsync();
                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                return new List<StarViewModel>();
            }
        }

        /// <summary>
        /// Uses the same paging as GetStars, with the category id as an extra first segment. For
        /// example, category 3, limit 20 and offset 0 give /api/v1/stars/3/20/0. This method calls
        /// HideLoading itself on every exit, in addition to the call inside ProcessPayload.
        /// </summary>
        public static async Task<List<StarViewModel>> GetStarsByCategory(int category, int limit, int offset)
        {
            var uri = $"/api/v1/stars/{category}/{limit}/{offset}";
            try
            {
                UserDialogsHelper.ShowLoading();

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // ProcessPayload has already called HideLoading here; the calls in both
                    // branches below close the dialog a second time.
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    if (stars != null)
                    {
                        UserDialogsHelper.HideLoading();
                        return Extenstions.Convert(stars);
                    }
                    else
                    {
                        UserDialogsHelper.HideLoading();
                        return new List<StarViewModel>();
                    }
                }

                var json = await response.Content.ReadAsStringAsync();
                UserDialogsHelper.HideLoading();

                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
                return new List<StarViewModel>();
            }
        }

        /// <summary>
        /// Pages the stars of one subcategory through a path rooted at subcategories rather than
        /// stars. For example, subCategoryId 5, limit 10 and offset 10 give
        /// /api/v1/subcategories/5/stars/10/10. HideLoading is called on every exit.
        /// </summary>
        public static async Task<List<StarViewModel>> GetStarsBySubCategory(int subCategoryId, int limit, int offset)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/subcategories/{subCategoryId}/stars/{limit}/{offset}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    if (stars != null)
                    {
                        UserDialogsHelper.HideLoading();
                        return Extenstions.Convert(stars);
                    }
                    else
                    {
                        UserDialogsHelper.HideLoading();
                        return new List<StarViewModel>();
                    }

                }

                var json = await response.Content.ReadAsStringAsync();
                UserDialogsHelper.HideLoading();
                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
                return new List<StarViewModel>();
            }
        }

        /// <summary>
        /// The search text is escaped into one path segment; an empty string leaves a trailing
        /// slash.
        /// </summary>
        public static async Task<List<StarViewModel>> SearchStars(string searchString)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // A null searchString makes EscapeDataString throw ArgumentNullException, and the
                // catch turns that into an empty list. For example, Ann Lee is sent as
                // /api/v1/stars/search/Ann%20Lee.
                var uri = $"/api/v1/stars/search/{Uri.EscapeDataString(searchString)}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // The search results arrive in the same StarProfileDTO shape as the paged
                    // lists and are mapped the same way.
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    if (stars != null)
                    {
                        return Extenstions.Convert(stars);
                    }
                    else
                    {
                        return new List<StarViewModel>();
                    }

                }

                var json = await response.Content.ReadAsStringAsync();
                UserDialogsHelper.HideLoading();
                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                UserDialogsHelper.HideLoading();
                return new List<StarViewModel>();
            }
        }

        /// <summary>
        /// Posts a payment nonce with the star id and returns the NewPaymentDTO read from the
        /// payload. It returns null for a non-success status, an exception or an unreadable
        /// envelope.
        /// </summary>
        public static async Task<NewPaymentDTO> InitPayment(string nonce, int starId)
        {
                try
                {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/users/payments/new";

                // The same DTO type serves as the request body and as the reply; only StarId and
                // Nonce are set on the outgoing one.
                var dto = new NewPaymentDTO
                {
                    StarId = starId,
                     Nonce = nonce
                };

                var json = JsonConvert.SerializeObject(dto);

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return ProcessPayload<NewPaymentDTO>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
       
        /// <summary>
        /// The category id comes before the search segment in the path. The search text is
        /// escaped.
        /// </summary>
        public static async Task<List<StarViewModel>> SearchStarsByCategory(int categoryId ,string searchString)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, categoryId 2 with the text rock gives /api/v1/stars/2/search/rock.
                // A null search string throws in EscapeDataString and ends as an empty list.
                var uri = $"/api/v1/stars/{categoryId}/search/{Uri.EscapeDataString(searchString)}" ;

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    if (stars != null)
                    {
                        return Extenstions.Convert(stars);
                    }
                    else
                    {
                        return new List<StarViewModel>();
                    }

                }

                var json = await response.Content.ReadAsStringAsync();
                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                return new List<StarViewModel>();
            }
        }

      /// <summary>
      /// Filters the stars of one category by name and country and maps them to view models, with
      /// an empty list for any failure. For example, categoryId 1, starName Ann Lee and a null
      /// starCountry give /api/v1/filter/stars/1?starName=Ann%20Lee&amp;starCountries=.
      /// </summary>
      public static async Task<List<StarViewModel>> FilterSearch(int categoryId, string starName, string starCountry)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // The name and country are escaped into the query string. A null argument becomes an
                // empty value.
                var uri = $"/api/v1/filter/stars/{categoryId}?starName={Uri.EscapeDataString(starName ?? "")}&starCountries={Uri.EscapeDataString(starCountry ?? "")}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken)
                        ,AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    // An envelope that cannot be read yields null here, which the branch below
                    // turns into an empty list.
                    List<StarProfileDTO> stars = ProcessPayload<List<StarProfileDTO>>(content);

                    if (stars != null)
                    {
                        return Extenstions.Convert(stars);
                    }
                    else
                    {
                        return new List<StarViewModel>();
                    }

                }

                var json = await response.Content.ReadAsStringAsync();
                return new List<StarViewModel>();
            }
            catch (Exception ex)
            {
                return new List<StarViewModel>();
            }
        }

        /// <summary>
        /// Creates an order on the v3 orders path, while the other calls in this class use v1
        /// paths, and returns the payload string. A non-success status or an exception gives
        /// string.Empty, but an unreadable envelope gives null from ProcessPayload, so callers have
        /// to test with string.IsNullOrEmpty.
        /// </summary>
        public static async Task<string> MakeOrder(string to, string from, string message, string contactPhoneNumber, string contactEmail, string title, int starId,
            eOrderType orderType, string nonce)
        {


            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v3/users/orders";

                // contactPhoneNumber is stored as ContactNumber, title as Subject, and the nonce
                // travels as BraintreeNonce; the order type goes in as the enum value.
                var dto = new OrderDTO
                {
                    To = to,
                    From = from,
                    ContactEmail = contactEmail,
                    ContactNumber = contactPhoneNumber,
                    OrderType = orderType,
                    Message = message,
                    Subject = title,
                    StarId = starId,
                    BraintreeNonce = nonce
                };

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return ProcessPayload<string>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Lists the signed-in user's orders, mapped to OrderViewModel through Extenstions.Convert.
        /// A null payload, a non-success status and an exception all give an empty list.
        /// </summary>
        public static async Task<List<OrderViewModel>> GetOrders()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/users/orders";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    List<OrderDTO> orders = ProcessPayload<List<OrderDTO>>(content);

                    if (orders != null)
                    {
                        return Extenstions.Convert(orders);

                    }
                    else
                    {
                        return new List<OrderViewModel>();
                    }
                }

                var json = await response.Content.ReadAsStringAsync();
                return new List<OrderViewModel>();
            }
            catch (Exception ex)
            {
                
                return new List<OrderViewModel>();
            }

        }

        /// <summary>
        /// Unlike GetStarProfile, this returns null on every failure, so callers have to check for
        /// null before binding the result.
        /// </summary>
        public static async Task<OrderViewModel> GetOrderDetails(int orderId)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, orderId 15 gives /api/v1/users/orders/15. CancelOrders sends its
                // DELETE to this same path.
                var uri = $"/api/v1/users/orders/{orderId}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    OrderDTO order = ProcessPayload<OrderDTO>(content);

                    if (order != null)
                    {
                       
                        // Mapper.GetModel maps a single OrderDTO, whereas GetOrders maps whole
                        // lists through Extenstions.Convert.
                        return Mapper.GetModel(order);

                    }
                    else
                    {
                        return null;
                    }
                }

                var json = await response.Content.ReadAsStringAsync();
                return null;
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Sends a DELETE to the order's path and returns the server's bool payload. False covers a
        /// refused cancel as well as a non-success status, an exception or an unreadable envelope.
        /// </summary>
        public static async Task<bool> CancelOrders(int orderId)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/users/orders/{orderId}";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.DeleteAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                  
                    return ProcessPayload<bool>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return false;
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        /// <summary>
        /// Fetches the billing token string from the billing token path. It returns string.Empty
        /// for a non-success status or an exception, and null when the envelope cannot be read.
        /// </summary>
        public static async Task<string> GetBraintreeToken()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/billing/token";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<string>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return string.Empty;
            }
            catch (Exception ex)
            {

                return string.Empty;
            }

        }

        /// <summary>
        /// Returns the payload list as it is, without mapping. A non-success status or an exception
        /// gives an empty list, but an unreadable envelope gives null from ProcessPayload, so
        /// callers have to handle both.
        /// </summary>
        public static async Task<List<TransactionDTO>> GetUserTransactions()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/users/transactions";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<List<TransactionDTO>>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return new List<TransactionDTO>();
            }
            catch (Exception ex)
            {

                return new List<TransactionDTO>();
            }

        }

        /// <summary>
        /// Sent without a bearer token. The body goes straight to JsonConvert rather than through
        /// ProcessPayload, so it is read as a bare JSON object and not as a ResponseDTO envelope.
        /// </summary>
        public static async Task<Dictionary<string,string>> GetCountriesList()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/common/countries";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    // A body of null makes this return null rather than an empty dictionary. A
                    // body that is not a JSON object throws, and the catch returns an empty
                    // dictionary.
                    return JsonConvert.DeserializeObject<Dictionary<string,string>>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return new Dictionary<string, string>();
            }
            catch (Exception ex)
            {

                return new Dictionary<string, string>();
            }

        }

        /// <summary>
        /// Like GetCountriesList, this sends no bearer token and reads a bare JSON object without
        /// the envelope.
        /// </summary>
        public static async Task<Dictionary<int, string>> GetCurrencyList()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/common/currency";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();

                    // JSON object keys are strings, and Json.NET converts each one to int, so a
                    // body with the key 1 mapped to USD gives the key 1. A key that is not numeric
                    // throws and ends in an empty dictionary.
                    return JsonConvert.DeserializeObject<Dictionary<int, string>>(content);
                }

                var json = await response.Content.ReadAsStringAsync();
                return new Dictionary<int, string>();
            }
            catch (Exception ex)
            {

                return new Dictionary<int, string>();
            }

        }

        /// <summary>
        /// Posts the DTO the caller built, without a bearer token, so it can run while nobody is
        /// signed in. It returns the server's bool payload, and false for a non-success status, an
        /// exception or an unreadable envelope.
        /// </summary>
        public static async Task<bool> RestorePassword(RestorePasswordDTO dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/accounts/restore-password";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };


                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<bool>(result);
                }

                var error =  await response.Content.ReadAsStringAsync();

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Posts the order's billing request and returns the payload string the server sends back.
        /// It returns string.Empty for a non-success status or an exception, and null for an
        /// unreadable envelope.
        /// </summary>
        public static async Task<string> GetBillingForm(NewVideoOrderBillingFormRequestDTO dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/billing/walletone/payments/mobile/form";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };


                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");
             
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<string>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The order id in the path is the only input. The POST body is an empty string labelled
        /// application/json, and the returned payload string is handled like GetBillingForm's.
        /// </summary>
        public static async Task<string> GetBillingRepayForm(int orderId)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, orderId 15 gives /api/v1/mobile/orders/15/re-pay, a path outside
                // the users prefix that the other order calls use.
                var uri = $"/api/v1/mobile/orders/{orderId}/re-pay";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var content = new StringContent("", Encoding.UTF8, "application/json");

                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<string>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// For example, orderId 15 gives /api/v1/users/orders/15/link. The payload string is
        /// returned, with string.Empty or null for failures as in GetBillingForm.
        /// </summary>
        public static async Task<string> GetPublicOrderUrl(int orderId)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/users/orders/{orderId}/link";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };
                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<string>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Posts the contact form on the accounts path with the bearer token. ContactUsV2 posts to
        /// the mobile-app help path without one.
        /// </summary>
        public static async Task<bool> ContactUs(ContactUsDTO dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/accounts/contact-us";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<bool>(result);
                }

                var error = await response.Content.ReadAsStringAsync();
                
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts a NewStarRequestDTO with the bearer token and returns the bool payload, which is
        /// false for any failure.
        /// </summary>
        public static async Task<bool> LeaveWish( NewStarRequestDTO dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/accounts/new-star-request";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken),
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}

                    }
                };

                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<bool>(result);
                }

                var error = await response.Content.ReadAsStringAsync();

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Sent without a bearer token. The payload is deserialized straight into
        /// PopularStarViewModel objects, with no mapping step like the star lists have. An
        /// unreadable envelope gives null; a non-success status or an exception gives an empty
        /// list.
        /// </summary>
        public static async Task<List<PopularStarViewModel>> GetPopularSearchRequests()
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/mobile-app/search/popular";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<List<PopularStarViewModel>>(result);
                }

                var error = await response.Content.ReadAsStringAsync();

                return new List<PopularStarViewModel>();
            }
            catch (Exception ex)
            {
                return new List<PopularStarViewModel>();
            }
        }

        /// <summary>
        /// The DTOs. qualifier resolves to the ContactUsViewModel in WelnoZa.Services.DTOs, because
        /// this code sits in WelnoZa.Services. The request carries only Accept-Language, with no
        /// Authorization header.
        /// </summary>
        public static async Task<bool> ContactUsV2(DTOs.ContactUsViewModel dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                var uri = $"/api/v1/mobile-app/help/contact-us";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)}
                    }
                };

                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<bool>(result);
                }

                var error = await response.Content.ReadAsStringAsync();

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the order id from dto.OrderId for the path, and the same value is also serialized
        /// into the body. The order of the headers in the initializer has no effect on the request.
        /// </summary>
        public static async Task<bool> RateOrder(OrderRatingDTO dto)
        {
            try
            {
                UserDialogsHelper.ShowLoading();

                // For example, an OrderId of 15 gives /api/v1/users/orders/15/rate.
                var uri = $"/api/v1/users/orders/{dto.OrderId}/rate";

                var client = new HttpClient
                {
                    BaseAddress = new Uri(WelnoZaApiUrl),
                    DefaultRequestHeaders =
                    {
                        AcceptLanguage = {new StringWithQualityHeaderValue(TranslationManager.CurrentLanguageData.ReuqestCulture)},
                        Authorization = new AuthenticationHeaderValue("Bearer", CurrentUser.AuthorizationToken)
                    }
                };

                var json = JsonConvert.SerializeObject(dto);

                var content = new StringContent(json, Encoding.UTF8, "application/json");
                
                var response = await client.PostAsync(uri, content);

                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();

                    return ProcessPayload<bool>(result);
                }

                var error = await response.Content.ReadAsStringAsync();

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }



        public static async Task LoadCategories()
        {
       
        }
        
        /// <summary>
        /// The shared final step of most success paths: it unwraps the payload from the
        /// ResponseDTO&lt;T&gt; envelope and hides the loading dialog on both outcomes, which is
        /// how methods that only call ShowLoading get the dialog closed. Any failure, such as a
        /// body that is not JSON or a payload of the wrong type like text where a bool is expected,
        /// returns default(T). That is null for classes and strings, 0 for int and false for bool.
        /// </summary>
        private static T ProcessPayload<T>( string response )
        {
            

            try
            {
                // A body of "null" throws here and the catch returns default(T); an empty body gives
                // an empty envelope, whose Payload is default(T) too.
                ResponseDTO<T> obj = JsonConvert.DeserializeObject<ResponseDTO<T>>( response );
                // Called before the return, so the dialog closes even when Payload is null or
                // default.
                UserDialogsHelper.HideLoading();
                
                // For example, with T as bool an envelope whose payload is true returns true, and
                // with T as int a missing payload returns 0.
                return obj.Payload;
            }
            catch (Exception)
            {
                UserDialogsHelper.HideLoading();

                // This is the value the callers treat as failure: null checks for objects and
                // lists, a greater-than-zero test for the registration id, and false for the bool
                // endpoints.
                return default(T);
            }
        }


    }
}
