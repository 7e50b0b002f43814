using Valdeto.Anketa.Common;
using System.ComponentModel;


namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Общие данные о контрагентах – юридических лицах, включенных в список приостановки, список индикаторов…
    /// </summary>
    public class Nominal : ViewModelBase
    {
        /// <summary>
        /// Plain auto-properties like this one raise no change notification, so the UI does not
        /// refresh when they are set after binding.
        /// </summary>
        [Description("")]
        public int id { get; set; }//КОМПАНИЯ, ИЗ КОТОРОЙ УДАЛЕНО ЛЮБОЕ ИСТОРИЧЕСКОЕ ИМЯ (КОД ИЗ COMPANY_BASE)

        [Description("")]
        public int company_id { get; set; }//КОД УЧАСТНИКА, ИСТОРИЧЕСКИМ ИМЕНЕМ КОТОРОГО ЯВЛЯЕТСЯ ДАННАЯ КОМПАНИЯ (КОД ИЗ COMPANY_BASE)

        [Description("")]
        public int comp_id { get; set; }//КОД ВИДА ДОЛЖНИКА (ИЗ COMPANY_NAME)

        /// <summary>
        /// Left at zero for records from the indicator list, where this field was not filled.
        /// </summary>
        [Description("")]
        public int nd_id { get; set; }//КОД НОРМАТИВНОГО ДОКУМЕНТА, УСТАНОВИВШЕГО ОГРАНИЧЕНИЯ НА СДЕЛКИ С ДАННОЙ КОМПАНИЕЙ. В ИНДИКАТОРАХ ПОЛЕ НЕ ЗАПОЛНЯЛОСЬ

        private string _name = string.Empty;
        /// <summary>
        /// НАИМЕНОВАНИЕ УЧАСТНИКА
        /// </summary>
        [Description("")]
        public string name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("name");
                }
            }
        }

        private string _fullname = string.Empty;
        /// <summary>
        /// ПОЛНОЕ НАИМЕНОВАНИЕ
        /// </summary>
        [Description("")]
        public string fullname
        {
            get { return _fullname; }
            set
            {
                if (_fullname != value)
                {
                    _fullname = value;
                    OnPropertyChanged("fullname");
                }
            }
        }

        private string _shortname = string.Empty;
        /// <summary>
        /// СОКРАЩЕННОЕ НАИМЕНОВАНИЕ
        /// </summary>
        [Description("")]
        public string shortname
        {
            get { return _shortname; }
            set
            {
                if (_shortname != value)
                {
                    _shortname = value;
                    OnPropertyChanged("shortname");
                }
            }
        }

        /// <summary>
        /// Length and checksum rules for the INN are described only; the setter stores any string
        /// unchanged.
        /// </summary>
        private string _inn = string.Empty;
        /// <summary>
        /// ИНН МАКСИМУМ 10 СИМВОЛОВ, ПО АЛГОРИТМУ ПРОВЕРКИ ИНН
        /// </summary>
        [Description("")]
        public string inn
        {
            get { return _inn; }
            set
            {
                if (_inn != value)
                {
                    _inn = value;
                    OnPropertyChanged("inn");
                }
            }
        }

        /// <summary>
        /// Up to 15 characters by the form's rule, but nothing here checks the length; empty for
        /// indicator-list records.
        /// </summary>
        private string _ogrn = string.Empty;
        /// <summary>
        /// ОГРН МАКСИМУМ 15 СИМВОЛОВ. В ИНДИКАТОРАХ ПОЛЕ НЕ ЗАПОЛНЯЛОСЬ
        /// </summary>
        [Description("")]
        public string ogrn
        {
            get { return _ogrn; }
            set
            {
                if (_ogrn != value)
                {
                    _ogrn = value;
                    OnPropertyChanged("ogrn");
                }
            }
        }

        private string _director = string.Empty;
        /// <summary>
        /// ФИО РУКОВОДИТЕЛЯ. НЕ ЗАПОЛНЯЛСЯ В ИНДИКАТОРАХ
        /// </summary>
        [Description("")]
        public string director
        {
            get { return _director; }
            set
            {
                if (_director != value)
                {
                    _director = value;
                    OnPropertyChanged("director");
                }
            }
        }

        private string _position = string.Empty;
        /// <summary>
        /// Должность руководителя. НЕ ЗАПОЛНЯЛАСЬ В ИНДИКАТОРАХ
        /// </summary>
        [Description("")]
        public string position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged("position");
                }
            }
        }

        /// <summary>
        /// Each address is created up front so bindings to nested fields work on a new record;
        /// setting a different instance replaces the whole object and raises one notification.
        /// </summary>
        private AddressFull _AddressPost = new AddressFull();
        /// <summary>
        /// Почтовый адрес
        /// </summary>
        [Description("")]
        public AddressFull AddressPost
        {
            get { return _AddressPost; }
            set
            {
                // Compared by reference, so editing fields inside the current address raises no
                // notification from this property.
                if (_AddressPost != value)
                {
                    _AddressPost = value;
                    OnPropertyChanged("AddressPost");
                }
            }
        }

        private AddressFull _AddressFact = new AddressFull();
        /// <summary>
        /// Фактический адрес
        /// </summary>
        [Description("")]
        public AddressFull AddressFact
        {
            get { return _AddressFact; }
            set
            {
                if (_AddressFact != value)
                {
                    _AddressFact = value;
                    OnPropertyChanged("AddressFact");
                }
            }
        }
        private AddressFull _AddressLegal = new AddressFull();
        /// <summary>
        /// Юридический адрес
        /// </summary>
        [Description("")]
        public AddressFull AddressLegal
        {
            get { return _AddressLegal; }
            set
            {
                if (_AddressLegal != value)
                {
                    _AddressLegal = value;
                    OnPropertyChanged("AddressLegal");
                }
            }
        }

        /// <summary>
        /// Created eagerly for the same reason as the addresses, so nested contact fields can be
        /// bound without a null check.
        /// </summary>
        private Contact _Contact = new Contact();
        /// <summary>
        /// Контактные данные
        /// </summary>
        [Description("")]
        public Contact Contact
        {
            get { return _Contact; }
            set
            {
                if (_Contact != value)
                {
                    _Contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }
    }
}
