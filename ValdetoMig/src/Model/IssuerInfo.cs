using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о выдавших документ организациях
    /// </summary>
    [Serializable()]
    public class IssuerInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// Each instance gets a fresh Guid when constructed, so two new issuers never share an ID
        /// unless one is assigned.
        /// </summary>
        public Guid ID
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
        private Guid _id = Guid.NewGuid();

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Name");
                }
            }
        }
        private string _name = string.Empty;

        /// <summary>
        /// Changing the contents of this list raises no notification; only assigning a new list
        /// does.
        /// </summary>
        public List<IdInfo> ListID
        {
            get { return _listID; }
            set
            {
                if (this._listID != value)
                {
                    this._listID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("ListID");
                }
            }
        }
        private List<IdInfo> _listID = new List<IdInfo>();
    }
}
