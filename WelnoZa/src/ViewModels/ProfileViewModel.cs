/*
 * The outer class has no members of its own and only nests UserProfile, a mutable set of account
 * fields with no logic, defaults or validation.
 */
using System;

namespace WelnoZa.ViewModels
{
    public class ProfileViewModel
    {
        public class UserProfile
        {







            public string FirstName { get; set; }

            public string LastName { get; set; }


            public string Email { get; set; }


            public string PhoneNumber { get; set; }


            public string Password { get; set; }

            public string Country { get; set; }

            public int Sex { get; set; }

            public DateTime Birthday { get; set; }

            public bool IsBlocked { get; set; }

            /// <summary>
            /// Stored alongside Birthday with nothing here keeping the two in step; code that fills
            /// one must set the other itself.
            /// </summary>
            public long BirthdayTicks { get; set; }

            public int CurrentCoints { get; set; }

            public string NewCountry { get; set; }

            public string ProfilePhotoBase64 { get; set; }

            public string ProfilePhotoUrl { get; set; }

            public string CurrentCurrency { get; set; }

        }
    }
}
