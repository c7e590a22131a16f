/*
 * Value-type pair of order id and rating, copied on every assignment.
 */
namespace WelnoZa.Services.DTOs
{
    public struct OrderRatingDTO
    {
        public int OrderId { get; set; }
        public int Raiting { get; set; }
    }
}
