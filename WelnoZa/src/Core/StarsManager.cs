/*
 * Keeps a process-wide cache of star view models keyed by star id, plus a bindable list of popular
 * searches filled once in the background when the class is first used. The category and
 * subcategory loaders read from the cache. On a load-more request they fetch the next page from
 * WelnoZaAPI, using the number of matching stars already cached as the offset. Single-star lookups
 * use the cache first and fall back to the API without storing the result. Reload empties the
 * cache and raises StarsRefresh, and TranslationManager calls it after a language change.
 */
using WelnoZa.Models;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace WelnoZa.Core
{
    public static class StarsManager
    {
        /// <summary>
        /// Shared cache keyed by star id. A star is stored once, keeping the category or
        /// subcategory tag set by whichever loader added it first.
        /// </summary>
        public static Dictionary<int, StarViewModel> Stars { get; private set; }

        public static ObservableCollection<PopularStarViewModel> PopularStarsSearch { get; private set; }

        public static event EventHandler StarsRefresh;

        /// <summary>
        /// Runs once before any member is first used. The popular-search load is started on a
        /// thread-pool task and not awaited, so the collection may still be empty when it is first
        /// read.
        /// </summary>
        static StarsManager()
        {
            if(Stars == null)
            {
                Stars = new Dictionary<int, StarViewModel>();
                PopularStarsSearch = new ObservableCollection<PopularStarViewModel>();
                Task.Run(() => LoadPopularSearch());
            }
        }

        private static async void LoadPopularSearch()
        {
            // Without Internet access nothing is fetched, PopularStarsSearch keeps its current
            // contents, and nothing in this class tries again.
            if(Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() => { return; });
            }
            else
            {
                var popular = await WelnoZaAPI.GetPopularSearchRequests();

                // Items are added on the main thread because the ObservableCollection raises
                // change notifications that bound UI reacts to.
                Device.BeginInvokeOnMainThread(() => 
                {
                    foreach(var p in popular)
                    {
                        PopularStarsSearch.Add(p);
                    }
                });
            }
        }

        public static async Task<List<StarViewModel>> Loadstars(int category, int limit, bool loadMore = false)
        {
            if (loadMore)
            {
                // The offset equals the cached count for this category. For example, with 20 stars
                // cached for category 3 and limit 10, the API is asked to skip 20 and return up to
                // 10 more.
                var skip = Stars.Where(i => i.Value.StarsCategory == category).Count();
                var newStars = await WelnoZaAPI.GetStarsByCategory(category, limit, skip);
                foreach (var star in newStars)
                {
                    // Stars already cached are neither replaced nor retagged, yet they still
                    // appear in the returned list. A star cached under another category does not
                    // count toward this category's offset.
                    if (!Stars.ContainsKey(star.Id))
                    {
                        star.StarsCategory = category;
                        Stars.Add(star.Id, star);
                    }
                }
                // The caller receives only the newly fetched page, not the whole cached category.
                return newStars;
            }

            // Without loadMore no request is made, so an empty cache, for example right after
            // Reload, yields an empty list.
            return Stars.Where(i => i.Value.StarsCategory == category).Select(v => v.Value).ToList();
        }

        public static async Task<List<StarViewModel>> LoadstarsBySubCategory(int subCategory, int limit, bool loadMore = false)
        {
            if (loadMore)
            {
                // Same paging scheme as Loadstars, counted by SubCategory instead of
                // StarsCategory.
                var skip = Stars.Where(i => i.Value.SubCategory == subCategory).Count();
                var newStars = await WelnoZaAPI.GetStarsBySubCategory(subCategory, limit, skip);
                foreach (var star in newStars)
                {
                    if (!Stars.ContainsKey(star.Id))
                    {
                        star.SubCategory = subCategory;
                        Stars.Add(star.Id, star);
                    }
                }
                return newStars;
            }

            return Stars.Where(i => i.Value.SubCategory == subCategory).Select(v => v.Value).ToList();
        }

        public static async Task<List<StarViewModel>> SearchStar(string searchQuery)
        {
            return await WelnoZaAPI.SearchStars(searchQuery);
        }

        public static async Task<StarViewModel> GetStarViewModel(int starId)
        {
            StarViewModel star = null;

            if (Stars.ContainsKey(starId))
            {
                Stars.TryGetValue(starId, out star);
            }
            else
            {
                // A profile fetched here is not added to Stars, so later calls for the same id
                // fetch it again.
                star = await WelnoZaAPI.GetStarProfile(starId);
            }

            return star;
        }

        public static void Reload()
        {
            // Clearing before raising the event means handlers of StarsRefresh see an empty cache,
            // and their next load-more starts from offset zero.
            Stars.Clear();
            StarsRefresh?.Invoke(null, null);
        }
    }
}
