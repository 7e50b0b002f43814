/*
 * A Type value of codeSql together with a string-keyed dictionary of object values. Each property
 * notifies only when it actually changes.
 */
using System;
using System.Collections.Generic;

using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class SqlParam : ViewModelBase
    {
        private codeSql _type;
        public codeSql Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }
        
        /// <summary>
        /// Values are typed object, so whoever reads the dictionary must cast each entry to the
        /// type it expects.
        /// </summary>
        private Dictionary<string, object> _parameter = new Dictionary<string, object>();
        public Dictionary<string, object> Parameter
        {
            get { return _parameter; }
            set
            {
                if (_parameter != value)
                {
                    _parameter = value;
                    OnPropertyChanged("Parameter");
                }
            }
        }
    }
}
