/*
 * Represents one item of a section list with a display name, a string key and three counters of
 * unprocessed items: documents, technical messages, and both together. The counters are
 * independent fields, each set from outside and announced through OnPropertyChanged only when it
 * changes.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Пункт списка раздела: входящие, исходящие и их форматы
    /// </summary>
    public class ModeInfo : ViewModelBase
    {
        private string _name = string.Empty;
        /// <summary>
        /// Наименование пункта
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _key = string.Empty;
        /// <summary>
        /// Ключ пункта (Inbox, Inbox_RKI, Outbox, ...)
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                if (_key != value)
                {
                    _key = value;
                    OnPropertyChanged("Key");
                }
            }
        }

        /// <summary>
        /// Counters start at 0 and accept any int; the setter does not reject negative values.
        /// </summary>
        private int _rawDoc;
        /// <summary>
        /// Количество необработанных документов
        /// </summary>
        public int RawDoc
        {
            get { return _rawDoc; }
            set
            {
                if (_rawDoc != value)
                {
                    _rawDoc = value;
                    OnPropertyChanged("RawDoc");
                }
            }
        }

        private int _rawTech;
        /// <summary>
        /// Количество необработанных технических сообщений
        /// </summary>
        public int RawTech
        {
            get { return _rawTech; }
            set
            {
                if (_rawTech != value)
                {
                    _rawTech = value;
                    OnPropertyChanged("RawTech");
                }
            }
        }

        /// <summary>
        /// Not computed from RawDoc and RawTech; it changes only when assigned directly, so
        /// updating the other two leaves it as it was.
        /// </summary>
        private int _rawDocTech;
        /// <summary>
        /// Количество необработанных документов и технических сообщений
        /// </summary>
        public int RawDocTech
        {
            get { return _rawDocTech; }
            set
            {
                // Assigning the same count again raises nothing, so refreshing every counter with
                // unchanged numbers produces no notifications.
                if (_rawDocTech != value)
                {
                    _rawDocTech = value;
                    OnPropertyChanged("RawDocTech");
                }
            }
        }
    }
}
