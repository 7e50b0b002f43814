using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о состоянии сессий
    /// </summary>
    [Serializable()]
    public class SessionInfoAdmin : Valdeto.Mig.Common.ViewModelBase
    {
        public string ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("ID");
                }
            }
        }
        private string _id = string.Empty;

        /// <summary>
        /// This holds a live WCF InstanceContext, which cannot be serialised even though the class
        /// is marked Serializable.
        /// </summary>
        public InstanceContext InstanceContext
        {
            get { return _instanceContext; }
            set
            {
                if (_instanceContext != value)
                {
                    _instanceContext = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("InstanceContext");
                }
            }
        }
        private InstanceContext _instanceContext;

        public DateTime Last
        {
            get { return _last; }
            set
            {
                if (_last != value)
                {
                    _last = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Last");
                }
            }
        }
        private DateTime _last = DateTime.Now;

        public List<DateInfo> Log
        {
            get { return _log; }
            set
            {
                if (this._log != value)
                {
                    this._log = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Log");
                }
            }
        }
        private List<DateInfo> _log = new List<DateInfo>();

        public List<DateInfo> Message
        {
            get { return _message; }
            set
            {
                if (this._message != value)
                {
                    this._message = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Message");
                }
            }
        }
        private List<DateInfo> _message = new List<DateInfo>();

        public List<DateInfo> Sql
        {
            get { return _sql; }
            set
            {
                if (this._sql != value)
                {
                    this._sql = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Sql");
                }
            }
        }
        private List<DateInfo> _sql = new List<DateInfo>();

        public List<DateInfo> Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Error");
                }
            }
        }
        private List<DateInfo> _error = new List<DateInfo>();

        public Guid FileGuid
        {
            get { return _fileGuid; }
            set
            {
                if (_fileGuid != value)
                {
                    _fileGuid = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("FileGuid");
                }
            }
        }
        private Guid _fileGuid = Guid.Empty;

        /// <summary>
        /// Arrays are compared by reference, so new data with the same bytes still raises a
        /// notification, while changing bytes inside the current array raises none.
        /// </summary>
        public byte[] FileData
        {
            get { return _fileData; }
            set
            {
                if (value != _fileData)
                {
                    _fileData = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("FileData");
                }
            }
        }
        /// <summary>
        /// This stays null until data is assigned, unlike the lists, which start empty.
        /// </summary>
        private byte[] _fileData;
    }
}
