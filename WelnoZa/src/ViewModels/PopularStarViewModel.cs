/*
 * Value-type pair of a star's numeric id and name.
 */
using WelnoZa.Services.DTOs;

namespace WelnoZa.ViewModels
{
    public struct PopularStarViewModel
    {
        public int StarId { get; set; }

        public string Name { get; set; }




    }
}
