// Stand-in for the shop web API's star catalogue: profiles, subcategory pages, search and popular searches.
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;

namespace WelnoZaServer
{
    /// <summary>
    /// The star calls of WelnoZaAPI: GetStarProfile, GetStarsBySubCategory, SearchStars and
    /// GetPopularSearchRequests. Each search counts towards the found stars' popularity.
    /// </summary>
    public static class StarEndpoints
    {
        private const int PopularCount = 5;

        public static void Map(WebApplication app, ShopStore store)
        {
            app.MapGet("/api/v1/stars/{id:int}", (HttpRequest request, int id) =>
            {
                lock (store.Gate)
                {
                    StarRecord star = store.FindStar(id);
                    if (star == null)
                    {
                        return Api.Fail<StarProfileDTO>(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such star.");
                    }
                    return Api.Ok(Views.Star(store, star, Api.BaseUrl(request), Api.Language(request)));
                }
            });

            // Stars of the subcategory in id order: skip offset, take limit.
            app.MapGet("/api/v1/subcategories/{id:int}/stars/{limit:int}/{offset:int}", (HttpRequest request, int id, int limit, int offset) =>
            {
                lock (store.Gate)
                {
                    if (store.FindSubCategory(id) == null)
                    {
                        return Api.Fail<List<StarProfileDTO>>(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such subcategory.");
                    }
                    if (limit < 0 || offset < 0)
                    {
                        return Api.Fail<List<StarProfileDTO>>(StatusCodes.Status400BadRequest, ErrorCode.InvalidData, "Limit and offset must not be negative.");
                    }
                    string baseUrl = Api.BaseUrl(request);
                    string language = Api.Language(request);
                    List<StarProfileDTO> page = store.Stars
                        .Where(s => s.SubCategoryId == id)
                        .OrderBy(s => s.Id)
                        .Skip(offset)
                        .Take(limit)
                        .Select(s => Views.Star(store, s, baseUrl, language))
                        .ToList();
                    return Api.Ok(page);
                }
            });

            // A star matches when every word of the text is part of its full name, ignoring case.
            app.MapGet("/api/v1/stars/search/{text}", (HttpRequest request, string text) =>
            {
                string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                lock (store.Gate)
                {
                    List<StarRecord> found = store.Stars
                        .Where(s => words.Length > 0 && words.All(w => s.FullName.Contains(w, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(s => s.Id)
                        .ToList();
                    foreach (StarRecord star in found)
                    {
                        star.SearchCount++;
                    }
                    string baseUrl = Api.BaseUrl(request);
                    string language = Api.Language(request);
                    return Api.Ok(found.Select(s => Views.Star(store, s, baseUrl, language)).ToList());
                }
            });

            // The most searched stars first.
            app.MapGet("/api/v1/mobile-app/search/popular", () =>
            {
                lock (store.Gate)
                {
                    List<PopularStarViewModel> popular = store.Stars
                        .OrderByDescending(s => s.SearchCount)
                        .ThenBy(s => s.Id)
                        .Take(PopularCount)
                        .Select(s => new PopularStarViewModel { StarId = s.Id, Name = s.FullName })
                        .ToList();
                    return Api.Ok(popular);
                }
            });
        }
    }
}
