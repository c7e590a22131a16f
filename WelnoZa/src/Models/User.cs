/*
 * Process-wide profile of the signed-in user, exposed through one lazily created instance and
 * raising PropertyChanged so bound views refresh. Setters of stored values also announce the
 * computed properties that read them: FullName, BirthdayString and the login-dependent PhotoUrl.
 * Login state is set either through IsLoggedIn or by a non-empty AuthorizationToken.
 * StoreCredentials writes the saved credentials in SettingsManager, and Logout resets the profile
 * and wipes them.
 */
using System.ComponentModel;
using WelnoZa.Core;

namespace WelnoZa.Models
{
    public class User : INotifyPropertyChanged
    {
        static User _instance;

        private User() { }

        /// <summary>
        /// Built on first read; the private constructor keeps other code from creating further
        /// instances, so every caller shares this object.
        /// </summary>
        public static User CurrentUser
        {
            get
            {
                if (_instance == null) _instance = new User();
                return _instance;
            }
        }


        /// <summary>
        /// Backing values are private auto-properties; the public setters write them and raise
        /// change events, and the getters only read them.
        /// </summary>
        string _firstName { get; set; }
        public string FirstName 
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                OnPropertyChanged("FirstName");
                OnPropertyChanged("FullName");
            }
        }

        string _lastName { get; set; }
        public string LastName 
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
                OnPropertyChanged("LastName");
                OnPropertyChanged("FullName");
            }
        }

        /// <summary>
        /// Null parts concatenate as empty, so FirstName "Ann" with no LastName gives "Ann " with a
        /// trailing space.
        /// </summary>
        public string FullName
        {
            get { return _firstName + " " + _lastName; }
        }

        string _email { get; set; }
        public string Email 
        {
            get { return _email; }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        string _photoUrl { get; set; }
        public string PhotoUrl 
        {
            get
            {
                // While signed out this returns the fixed placeholder string whatever was stored,
                // which is why changes to login state also raise PhotoUrl.
                if(_isLoggedIn)                
                    return _photoUrl;

                return "ingognito";
            }
            set
            {
                _photoUrl = value;
                OnPropertyChanged("PhotoUrl");
            }
        }

        bool _isLoggedIn { get; set; }
        public bool IsLoggedIn
        {
            get { return _isLoggedIn; }
            set
            {
                _isLoggedIn = value;
                OnPropertyChanged("IsLoggedIn");
                OnPropertyChanged("PhotoUrl");
            }
        }

        public string _authorizationToken { get; set; }
        /// <summary>
        /// A non-empty token marks the user signed in by writing the backing field directly and
        /// raising both dependent events. A null or empty token leaves login state unchanged, so
        /// signing out needs IsLoggedIn set explicitly. The token itself raises no change event.
        /// </summary>
        public string AuthorizationToken {
            get { return _authorizationToken; }
            set
            {
                _authorizationToken = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _isLoggedIn = true;
                    OnPropertyChanged("IsLoggedIn");
                    OnPropertyChanged("PhotoUrl");
                }
            }
        }


        string _phoneNumber { get; set; }
        public string PhoneNumber 
        {
            get { return _phoneNumber; }
            set
            {
                _phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }

        System.DateTime _birthday { get; set; }
        public System.DateTime Birthday 
        {
            get { return _birthday; }
            set
            {
                _birthday = value;
                OnPropertyChanged("Birthday");
                OnPropertyChanged("BirthdayString");
            }
        }

        /// <summary>
        /// Day, localized full month name and year, e.g. 5 March 1990 gives "5 March 1990" under an
        /// English culture; an unset Birthday (DateTime.MinValue) gives "1 January 1".
        /// </summary>
        public string BirthdayString
        {
            get { return $"{Birthday.Day} {GetMonthString(Birthday.Month)} {Birthday.Year}"; }
        }

        /// <summary>
        /// Builds the first day of the month in a fixed year only so it can be formatted with
        /// "MMMM"; the year and day do not affect the name. Month always comes from a DateTime, so
        /// it lies within 1 to 12 and the constructor cannot throw.
        /// </summary>
        private object GetMonthString(int month)
        {
            var date = new System.DateTime(2010, month, 1);                       
            return date.ToString("MMMM", Core.TranslationManager.CurrentLanguageData.CurrentCultureInfo);
        }

        string _country { get; set; }
        public string Country { 
            get { return _country; }
            set
            {
                _country = value;
                OnPropertyChanged("Country");
            }
        }

        string _currency { get; set; }
        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        /// <summary>
        /// Order matters: the token is cleared before IsLoggedIn is forced false, PhotoUrl is
        /// raised once signed out so the avatar turns to the signed-out image, and the saved
        /// credentials are wiped last.
        /// </summary>
        public void Logout()
        {
            FirstName = "";
            LastName = "";
            Email = "";
            AuthorizationToken = "";
            IsLoggedIn = false;
            PhotoUrl = "";
            SettingsManager.UserName = string.Empty;
            SettingsManager.Password = string.Empty;
        }

        /// <summary>
        /// Saves the credentials through SettingsManager; Logout writes empty strings to the same
        /// two settings.
        /// </summary>
        public void StoreCredentials(string username, string password)
        {
            SettingsManager.UserName = username;
            SettingsManager.Password = password;
        }

        #region Notify properties changed
        /// <summary>
        /// Does nothing when there are no subscribers; handlers run synchronously on whichever
        /// thread called the setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
