/*
 * Change-notifying record of one session: a Guid ID, a Last timestamp, and four DateInfo lists
 * named Log, Message, Sql and Error. Each setter calls OnPropertyChanged with the property's own
 * name, and only when the new value differs, so reassigning the same value stays silent.
 */
using System;
using System.Collections.Generic;
using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class SessionInfo : ViewModelBase
    {
        /// <summary>
        /// ID starts as Guid.Empty, so assigning Guid.Empty to a fresh object raises no
        /// notification.
        /// </summary>
        Guid _id = Guid.Empty;
        public Guid ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Last starts at the construction time. DateTime comparison looks only at ticks, so
        /// assigning the same instant with a different Kind raises no notification.
        /// </summary>
        DateTime _last = DateTime.Now;
        public DateTime Last
        {
            get { return _last; }
            set
            {
                if (_last != value)
                {
                    _last = value;
                    OnPropertyChanged("Last");
                }
            }
        }

        /// <summary>
        /// The list setters compare references, so Add or Remove on the current list never
        /// notifies. Only assigning a different list instance notifies, and null is accepted.
        /// </summary>
        List<DateInfo> _log = new List<DateInfo>();
        public List<DateInfo> Log
        {
            get { return _log; }
            set
            {
                if (_log != value)
                {
                    _log = value;
                    OnPropertyChanged("Log");
                }
            }
        }

        List<DateInfo> _message = new List<DateInfo>();
        public List<DateInfo> Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        List<DateInfo> _sql = new List<DateInfo>();
        public List<DateInfo> Sql
        {
            get { return _sql; }
            set
            {
                if (_sql != value)
                {
                    _sql = value;
                    OnPropertyChanged("Sql");
                }
            }
        }

        List<DateInfo> _error = new List<DateInfo>();
        public List<DateInfo> Error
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
