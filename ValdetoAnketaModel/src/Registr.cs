/*
 * Holds registration data as bindable properties: a collection of Software entries, two staff
 * counts, four classifier code strings and three long figures. Each setter writes its field and
 * raises OnPropertyChanged with its own name only when the value differs. The Soft collection
 * starts as an empty instance, so callers can add entries without assigning it first.
 */
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Регистрационные данные в системе автоматизации
    /// </summary>
    public class Registr : ViewModelBase
    {
        /// <summary>
        /// The collection is created together with the object, so Soft can be used at once. It
        /// stays non-null unless a caller assigns null through the setter.
        /// </summary>
        private TrulyObservableCollection<Software> _Soft = new TrulyObservableCollection<Software>();
        [Description("")]
        public TrulyObservableCollection<Software> Soft
        {
            get { return _Soft; }
            set
            {
                // The comparison is by reference. Assigning a different collection raises "Soft"
                // even if it holds the same items, while adding, removing or editing entries in
                // the current collection never passes through this setter.
                if (_Soft != value)
                {
                    _Soft = value;
                    this.OnPropertyChanged("Soft");
                }
            }
        }

        /// <summary>
        /// Количество специалистов (работников)
        /// </summary>
        private int _specmen;
        [Description("")]
        public int specmen
        {
            get { return _specmen; }
            set
            {
                // specmen and specmenq are plain ints with no check between them, so nothing stops
                // specmenq from exceeding specmen or either from being negative.
                if (_specmen != value)
                {
                    _specmen = value;
                    this.OnPropertyChanged("specmen");
                }
            }
        }

        /// <summary>
        /// Количество специалистов (работников) в квалификационном составе
        /// </summary>
        private int _specmenq;
        [Description("")]
        public int specmenq
        {
            get { return _specmenq; }
            set
            {
                if (_specmenq != value)
                {
                    _specmenq = value;
                    this.OnPropertyChanged("specmenq");
                }
            }
        }

        /// <summary>
        /// Классификатор отраслей народного хозяйства
        /// </summary>
        [Description("")]
        public string okonh
        {
            get { return _okonh; }
            set
            {
                if (_okonh != value)
                {
                    _okonh = value;
                    this.OnPropertyChanged("okonh");
                }
            }
        }
        /// <summary>
        /// The classifier codes are kept as text and start as string.Empty. No format or length is
        /// checked, so an empty or malformed code is stored exactly as given.
        /// </summary>
        private string _okonh = string.Empty;

        /// <summary>
        /// Общероссийским классификатором предприятий и организаций
        /// </summary>
        [Description("")]
        public string okpo
        {
            get { return _okpo; }
            set
            {
                if (_okpo != value)
                {
                    _okpo = value;
                    this.OnPropertyChanged("okpo");
                }
            }
        }
        private string _okpo = string.Empty;

        /// <summary>
        /// Общероссийский классификатор форм собственности
        /// </summary>
        [Description("")]
        public string kfs
        {
            get { return _kfs; }
            set
            {
                if (_kfs != value)
                {
                    _kfs = value;
                    this.OnPropertyChanged("kfs");
                }
            }
        }
        private string _kfs = string.Empty;

        /// <summary>
        /// Общероссийский классификатор организационно-правовых форм
        /// </summary>
        [Description("")]
        public string kopf
        {
            get { return _kopf; }
            set
            {
                if (_kopf != value)
                {
                    _kopf = value;
                    this.OnPropertyChanged("kopf");
                }
            }
        }
        private string _kopf = string.Empty;
        
        [Description("")]
        public long factnum { get { return _factnum; } set { if (_factnum != value) { _factnum = value; this.OnPropertyChanged("factnum"); } } }
        /// <summary>
        /// factnum, reregpriv and opervalue are longs that start at 0, so an unset figure reads as
        /// 0 and cannot be told apart from a real zero.
        /// </summary>
        private long _factnum;

        [Description("")]
        public long reregpriv { get { return _reregpriv; } set { if (_reregpriv != value) { _reregpriv = value; this.OnPropertyChanged("reregpriv"); } } }
        private long _reregpriv;
        
        [Description("")]
        public long opervalue { get { return _opervalue; } set { if (_opervalue != value) { _opervalue = value; this.OnPropertyChanged("opervalue"); } } }
        private long _opervalue;
    }

}
