/*
 * Holds string-keyed SqlAnswer entries plus an overall Error text. Both notify only when a
 * different dictionary instance or different text is assigned, and Error starts empty rather than
 * null.
 */
using System;
using System.Collections.Generic;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    [Serializable]
    public class SqlResponse : ViewModelBase
    {
        private Dictionary<string, SqlAnswer> _response = new Dictionary<string, SqlAnswer>();
        public Dictionary<string, SqlAnswer> Response
        {
            get { return _response; }
            set
            {
                if (_response != value)
                {
                    _response = value;
                    OnPropertyChanged("Response");
                }
            }
        }

        private string _error = string.Empty;
        public string Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }
    }
}
