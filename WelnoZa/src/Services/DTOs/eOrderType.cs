/*
 * Order types, where None is 0, the enum's default value.
 */
namespace WelnoZa.Services.DTOs
{
    public enum eOrderType
    {
        None = 0,

        VIDEO = 1,

        EVENTS = 2,

        Advertisement = 3,

        OTHER = 4
    }
}
