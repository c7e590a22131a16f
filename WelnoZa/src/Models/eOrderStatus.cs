/*
 * Order statuses with explicit numeric values 0 through 11, plus ALL at -1, which sits outside the
 * range of the individual statuses.
 */
using WelnoZa.Core;
using WelnoZa.Services.DTOs;

namespace WelnoZa.Models
{
    public enum eOrderStatus
    {
        ALL = -1,
 
        PENDING_CONFIRMATION = 0,

        ACCEPTED = 1,

        IN_PROCCESS = 2,

        WAITING_FOR_APPROVAL = 3,

        COMPLETED = 4,

        CANCELED = 5,

        UNACCEPTABLE = 6,

        REJECTED = 7,

        ARCHIVED = 8,

        REJECTED_BY_STAR = 9,

        DONE = 10,
        
        WAITING_PAYMENT_CONFIRMATION = 11
    }
}
