/*
 * Mutable display model for a star: plain data plus three read-only strings, each computed on
 * every get from the name or maximum-rating fields.
 */
using WelnoZa.Services.DTOs;
using System;

namespace WelnoZa.ViewModels
{
    public class StarViewModel
    {
        public StarViewModel()
        {

        }

        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string PhotoUrl { get; set; }

        public string SearchPhoroUrl { get; set; }

        public string ListItemUrl { get; set; }

        public string ProfielPhotoUrl { get; set; }

        public string PublicMessage { get; set; }

        public int VideoPrice { get; set; }

        public string VideoMessage { get; set; }

        public string CurrencyCode { get; set; }

        public int StarsType { get; set; }

        public int StarsCategory { get; set; }

        public int SubCategory { get; set; }

        public string StarCategoryLabel { get; set; }

        public StarsOrdersSettings OrderSettings { get; set; }

        public double StarRating { get; set; }

        public int StarMaximumRating { get; set; }

        public string RatingMaximum
        {
            get
            {
                // Example: StarMaximumRating 5 gives '/5', and the default 0 gives '/0'.
                return "/" + StarMaximumRating.ToString();
            }
        }

        public string FullName
        {
            get
            {
                // Ends with Environment.NewLine, unlike FullNameLabel. Example: 'A' and 'B' give
                // 'A B' followed by a line break. Null names concatenate as empty strings, leaving
                // just ' ' and the break.
                return FirstName + " " + LastName + Environment.NewLine;
            }
        }

        public string FullNameLabel
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }
    }
}
