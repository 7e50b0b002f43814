/*
 * Represents one record of counts tied to a company and branch as a bindable object: identifiers,
 * a registration number, region and branch text, and six long counters. Ten of its properties
 * write a backing field and raise OnPropertyChanged with their own name only when the value
 * differs. The three identifiers id, company_id and filial_id are plain auto-properties and raise
 * nothing.
 */
using Valdeto.Anketa.Common;
using System;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    public class Reestr : ViewModelBase
    {
        /// <summary>
        /// A change to id, company_id or filial_id is not reported to listeners, so a bound view
        /// keeps showing the old value until it rereads the object.
        /// </summary>
        [Description("")]
        public int id { get; set; }

        [Description("")]
        public int type { get { return _type; } set { if (_type != value) { _type = value; this.OnPropertyChanged("type"); } } }
        private int _type;

        [Description("")]
        public int company_id { get; set; }

        [Description("")]
        public int filial_id { get; set; }

        [Description("")]
        public String numregface { get { return _numregface; } set { if (_numregface != value) { _numregface = value; this.OnPropertyChanged("numregface"); } } }
        /// <summary>
        /// String fields start as string.Empty, so an unset numregface reads as empty rather than
        /// null, though the setter still accepts null. String != compares content, so assigning an
        /// equal string held in a different instance raises nothing.
        /// </summary>
        private string _numregface = string.Empty;

        [Description("")]
        public String region { get { return _region; } set { if (_region != value) { _region = value; this.OnPropertyChanged("region"); } } }
        private string _region = string.Empty;

        [Description("")]
        public String filial { get { return _filial; } set { if (_filial != value) { _filial = value; this.OnPropertyChanged("filial"); } } }
        private string _filial = string.Empty;
        
        [Description("")]
        public long numfact { get { return _numfact; } set { if (_numfact != value) { _numfact = value; this.OnPropertyChanged("numfact"); } } }
        private long _numfact;

        [Description("")]
        public long fact50 { get { return _fact50; } set { if (_fact50 != value) { _fact50 = value; this.OnPropertyChanged("fact50"); } } }
        private long _fact50;

        [Description("")]
        public long fact50500 { get { return _fact50500; } set { if (_fact50500 != value) { _fact50500 = value; this.OnPropertyChanged("fact50500"); } } }
        private long _fact50500;

        [Description("")]
        public long fact500 { get { return _fact500; } set { if (_fact500 != value) { _fact500 = value; this.OnPropertyChanged("fact500"); } } }
        private long _fact500;

        [Description("")]
        public long numfed { get { return _numfed; } set { if (_numfed != value) { _numfed = value; this.OnPropertyChanged("numfed"); } } }
        private long _numfed;

        [Description("")]
        public long numfed25 { get { return _numfed25; } set { if (_numfed25 != value) { _numfed25 = value; this.OnPropertyChanged("numfed25"); } } }
        private long _numfed25;
    }

}
