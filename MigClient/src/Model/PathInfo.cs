/*
 * Keeps the folder settings as string paths, each exposed through a property whose setter stores
 * the value and calls the base class's OnPropertyChanged with that property's name only when the
 * new value differs. By name the paths fall into an outgoing set (InitOut, SignOut, EncryptOut,
 * SendOut), an Unwork set (UnworkFormat, UnworkSign, UnworkEncrypt, UnworkOther), an incoming set
 * (InitIn, SignIn, EncryptIn) and Service. The class only holds the strings: nothing here checks,
 * trims or normalizes a path or creates a folder.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Основные прамаетры установок - папки для анкет
    /// </summary>
    [System.Serializable]
    public class PathInfo : ViewModelBase
    {

        #region Fields
        /// <summary>
        /// These private fields are the instance state written by field-based runtime serialization
        /// under the Serializable attribute, so renaming one changes the stored form; all of them
        /// start as empty strings.
        /// </summary>
        private string _initOut = string.Empty;
        private string _signOut = string.Empty;
        private string _encryptOut = string.Empty;
        private string _sendOut = string.Empty;
        private string _unworkFormat = string.Empty;
        private string _unworkSign = string.Empty;
        private string _unworkEncrypt = string.Empty;
        private string _unworkOther = string.Empty;
        private string _initIn = string.Empty;
        private string _signIn = string.Empty;
        private string _encryptIn = string.Empty;
        private string _service = string.Empty;
        #endregion

        #region ViewModel properties
        public string InitOut
        {
            get
            {
                return _initOut;
            }
            set
            {
                // The comparison is ordinal and case-sensitive: changing "C:\Out" to "c:\out", or
                // adding a trailing backslash, counts as a change and notifies even where the file
                // system sees the same folder, while assigning an equal string makes no call.
                if (_initOut != value)
                {
                    _initOut = value;
                    // The string passed must match the property name exactly; renaming the
                    // property without this literal sends a name that no longer matches any
                    // property.
                    OnPropertyChanged("InitOut");
                }
            }
        }
        public string SignOut
        {
            get
            {
                return _signOut;
            }
            set
            {
                if (_signOut != value)
                {
                    _signOut = value;
                    OnPropertyChanged("SignOut");
                }
            }
        }
        public string EncryptOut
        {
            get
            {
                return _encryptOut;
            }
            set
            {
                if (_encryptOut != value)
                {
                    _encryptOut = value;
                    OnPropertyChanged("EncryptOut");
                }
            }
        }
        public string SendOut
        {
            get
            {
                return _sendOut;
            }
            set
            {
                if (_sendOut != value)
                {
                    _sendOut = value;
                    OnPropertyChanged("SendOut");
                }
            }
        }
        public string UnworkFormat
        {
            get
            {
                return _unworkFormat;
            }
            set
            {
                if (_unworkFormat != value)
                {
                    _unworkFormat = value;
                    OnPropertyChanged("UnworkFormat");
                }
            }
        }
        public string UnworkSign
        {
            get
            {
                return _unworkSign;
            }
            set
            {
                if (_unworkSign != value)
                {
                    _unworkSign = value;
                    OnPropertyChanged("UnworkSign");
                }
            }
        }
        public string UnworkEncrypt
        {
            get
            {
                return _unworkEncrypt;
            }
            set
            {
                if (_unworkEncrypt != value)
                {
                    _unworkEncrypt = value;
                    OnPropertyChanged("UnworkEncrypt");
                }
            }
        }
        public string UnworkOther
        {
            get
            {
                return _unworkOther;
            }
            set
            {
                if (_unworkOther != value)
                {
                    _unworkOther = value;
                    OnPropertyChanged("UnworkOther");
                }
            }
        }
        /// <summary>
        /// InitIn, SignIn and EncryptIn mirror the first three outgoing paths; there is no incoming
        /// counterpart to SendOut or to the Unwork set.
        /// </summary>
        public string InitIn
        {
            get
            {
                return _initIn;
            }
            set
            {
                if (_initIn != value)
                {
                    _initIn = value;
                    OnPropertyChanged("InitIn");
                }
            }
        }
        public string SignIn
        {
            get
            {
                return _signIn;
            }
            set
            {
                if (_signIn != value)
                {
                    _signIn = value;
                    OnPropertyChanged("SignIn");
                }
            }
        }
        public string EncryptIn
        {
            get
            {
                return _encryptIn;
            }
            set
            {
                if (_encryptIn != value)
                {
                    _encryptIn = value;
                    OnPropertyChanged("EncryptIn");
                }
            }
        }
        /// <summary>
        /// Service follows the same rule as the folder paths; a null assignment is stored as is and
        /// read back as null, since no getter here substitutes an empty string.
        /// </summary>
        public string Service
        {
            get
            {
                return _service;
            }
            set
            {
                if (_service != value)
                {
                    _service = value;
                    OnPropertyChanged("Service");
                }
            }
        }
        #endregion
    }
}
