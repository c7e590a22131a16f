// Stand-in for the shop web API's help desk: POST /api/v1/mobile-app/help/contact-us (WelnoZaAPI.ContactUsV2).
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// Stores contact requests; no sign-in is needed.
    /// </summary>
    public static class ContactEndpoints
    {
        public static void Map(WebApplication app, ShopStore store)
        {
            app.MapPost("/api/v1/mobile-app/help/contact-us", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<ContactUsViewModel>(request);
                if (dto == null || string.IsNullOrWhiteSpace(dto.Email) || string.IsNullOrWhiteSpace(dto.Message))
                {
                    return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "E-mail and message are required.", false);
                }
                lock (store.Gate)
                {
                    store.ContactRequests.Add(new ContactRecord
                    {
                        ContactName = dto.ContactName,
                        Email = dto.Email,
                        RequestType = dto.RequestType,
                        Message = dto.Message,
                        Received = DateTime.UtcNow
                    });
                }
                return Api.Ok(true);
            });
        }
    }
}
