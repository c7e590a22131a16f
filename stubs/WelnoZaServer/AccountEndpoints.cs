// Stand-in for the shop web API's accounts: registration, login, profile, passwords and the account's language.
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// /api/v1/accounts/... as WelnoZaAPI calls them: Registration, Login, GetProfile,
    /// UpdateProfile, ChangePassword, RestorePassword and SetUserLanguage.
    /// </summary>
    public static class AccountEndpoints
    {
        public static void Map(WebApplication app, ShopStore store)
        {
            // Payload: the new account's id, or 0 when the data is refused.
            app.MapPost("/api/v1/accounts/registration", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<RegistrationDTO>(request);
                if (dto == null || string.IsNullOrWhiteSpace(dto.Email) || !dto.Email.Contains('@')
                    || string.IsNullOrEmpty(dto.Password) || string.IsNullOrWhiteSpace(dto.FirstName))
                {
                    return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "E-mail, password and first name are required.", 0);
                }
                lock (store.Gate)
                {
                    string email = dto.Email.Trim();
                    if (store.Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.Conflict, "An account with this e-mail already exists.", 0);
                    }
                    string country = dto.Country;
                    if (!string.IsNullOrEmpty(country) && !store.Settings.Countries["en"].ContainsKey(country))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "Unknown country.", 0);
                    }
                    var account = new AccountRecord
                    {
                        Id = store.NextAccountId(),
                        Email = email,
                        Password = dto.Password,
                        FirstName = dto.FirstName,
                        LastName = dto.LastName,
                        PhoneNumber = dto.PhoneNumber,
                        Country = country,
                        Currency = store.Settings.DefaultCurrency,
                        Sex = dto.Sex,
                        Birthday = dto.Birthday,
                        Language = Api.Language(request) == "ru" ? "ru-RU" : "en-US"
                    };
                    store.Accounts.Add(account);
                    return Api.Ok(account.Id);
                }
            });

            // Payload: a new bearer token, or null for an unknown user or a wrong password.
            app.MapPost("/api/v1/accounts/login", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<LoginDTO>(request);
                if (dto == null || string.IsNullOrWhiteSpace(dto.Username) || string.IsNullOrEmpty(dto.Password))
                {
                    return Api.Fail<string>(StatusCodes.Status200OK, ErrorCode.InvalidData, "User name and password are required.");
                }
                lock (store.Gate)
                {
                    string username = dto.Username.Trim();
                    AccountRecord account = store.Accounts.FirstOrDefault(a =>
                        string.Equals(a.Email, username, StringComparison.OrdinalIgnoreCase) || a.PhoneNumber == username);
                    if (account == null || account.Password != dto.Password)
                    {
                        return Api.Fail<string>(StatusCodes.Status200OK, ErrorCode.Unauthorized, "Wrong user name or password.");
                    }
                    if (!string.IsNullOrEmpty(dto.DeviceToken))
                    {
                        account.DeviceToken = dto.DeviceToken;
                    }
                    string token = Guid.NewGuid().ToString("N");
                    store.Tokens[token] = account.Id;
                    return Api.Ok(token);
                }
            });

            app.MapGet("/api/v1/accounts/profile", (HttpRequest request) =>
            {
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    return Api.Ok(Views.Profile(account, Api.BaseUrl(request)));
                }
            });

            // Stores the edited fields; a non-empty ProfilePhotoBase64 becomes the new photo served
            // at ProfilePhotoUrl. Email cannot be changed here.
            app.MapPut("/api/v1/accounts/profile", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<ProfileDTO>(request);
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    if (dto == null || string.IsNullOrWhiteSpace(dto.FirstName))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "First name is required.", false);
                    }
                    if (!string.IsNullOrEmpty(dto.Country) && !store.Settings.Countries["en"].ContainsKey(dto.Country))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "Unknown country.", false);
                    }
                    if (!string.IsNullOrEmpty(dto.CurrentCurrency)
                        && !store.Settings.Currencies.Any(c => c.Id.ToString() == dto.CurrentCurrency))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "Unknown currency.", false);
                    }
                    byte[] photo = null;
                    if (!string.IsNullOrEmpty(dto.ProfilePhotoBase64))
                    {
                        try
                        {
                            photo = Convert.FromBase64String(dto.ProfilePhotoBase64);
                        }
                        catch (FormatException)
                        {
                            return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "The photo is not valid base64.", false);
                        }
                    }

                    account.FirstName = dto.FirstName;
                    account.LastName = dto.LastName;
                    account.PhoneNumber = dto.PhoneNumber;
                    if (!string.IsNullOrEmpty(dto.Country))
                    {
                        account.Country = dto.Country;
                    }
                    if (!string.IsNullOrEmpty(dto.CurrentCurrency))
                    {
                        account.Currency = dto.CurrentCurrency;
                    }
                    account.Birthday = dto.Birthday;
                    if (photo != null)
                    {
                        account.Photo = photo;
                        account.PhotoVersion++;
                    }
                    return Api.Ok(true);
                }
            });

            // The app sends this with PUT.
            app.MapPut("/api/v1/accounts/change-password", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<ChangePasswordDTO>(request);
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    if (dto == null || dto.CurrentPassword != account.Password)
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "The current password is wrong.", false);
                    }
                    if (string.IsNullOrEmpty(dto.NewPassword) || dto.NewPassword != dto.ConfirmNewPassword)
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "The new passwords are empty or differ.", false);
                    }
                    account.Password = dto.NewPassword;
                    return Api.Ok(true);
                }
            });

            // Payload true for a known e-mail (the request is recorded), false for an unknown one.
            app.MapPost("/api/v1/accounts/restore-password", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<RestorePasswordDTO>(request);
                lock (store.Gate)
                {
                    AccountRecord account = dto == null || string.IsNullOrWhiteSpace(dto.Email)
                        ? null
                        : store.Accounts.FirstOrDefault(a => string.Equals(a.Email, dto.Email.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (account == null)
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.NotFound, "No account uses this e-mail.", false);
                    }
                    store.RestoreRequests.Add(new RestoreRecord { AccountId = account.Id, Requested = DateTime.UtcNow });
                    return Api.Ok(true);
                }
            });

            // The app passes a culture code such as "ru-RU"; a two-letter code is accepted too.
            app.MapPut("/api/v1/accounts/profile/language/{code}", (HttpRequest request, string code) =>
            {
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    LanguageRecord language = store.Settings.Languages.FirstOrDefault(l =>
                        string.Equals(l.Culture, code, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase));
                    if (language == null)
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "Unknown language.", false);
                    }
                    account.Language = language.Culture;
                    return Api.Ok(true);
                }
            });
        }
    }
}
