/*
 * Holds the application settings in a static property. After each assignment, it fills every
 * subcategory's FirstStarList from that subcategory's preview star DTOs via the Convert extension.
 * SetSettings takes settings already in hand, while LoadSettings fetches them from WelnoZaAPI
 * first.
 */
using System;
using System.Text;
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.Services.DTOs;
using WelnoZa.Services;
using System.Threading.Tasks;

namespace WelnoZa.Models
{
    public static class WelnoZaApplication
    {
        public static ApplicationSettingsDTO Settings { get; private set; }

        public static void SetSettings(ApplicationSettingsDTO settings)
        {
            WelnoZaApplication.Settings = settings;
            foreach (var item in WelnoZaApplication.Settings.Categories)
            {
                foreach (var subitem in item.SubCategories)
                {
                    subitem.FirstStarList = subitem.SubcategoryPreviewStarsList.Convert();
                }
            }
        }

        /// <summary>
        /// Settings is replaced before the conversion loop runs, so readers on other threads can
        /// see subcategories whose FirstStarList is not yet filled; a null preview list converts to
        /// an empty list.
        /// </summary>
        public static async Task LoadSettings()
        {
            WelnoZaApplication.Settings = await WelnoZaAPI.GetSettings();
            foreach (var item in WelnoZaApplication.Settings.Categories)
            {
                foreach (var subitem in item.SubCategories)
                {
                    subitem.FirstStarList = subitem.SubcategoryPreviewStarsList.Convert();
                }
            }
        }
    }
}
