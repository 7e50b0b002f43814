/*
 * Wraps string-keyed SqlParam entries. Replacing the dictionary notifies as "Request", while
 * adding or removing entries does not.
 */
using System;
using System.Collections.Generic;
using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class SqlRequest : ViewModelBase
    {
        Dictionary<string, SqlParam> _request = new Dictionary<string, SqlParam>();
        public Dictionary<string, SqlParam> Request
        {
            get { return _request; }
            set
            {
                if (_request != value)
                {
                    _request = value;
                    OnPropertyChanged("Request");
                }
            }
        }
    }
}
