/*
 * Stores the answers of one rating questionnaire as a flat set of text, count, amount, share and
 * integer flag values. A caller or binding reads and writes these values one property at a time.
 * Each getter returns its own private field as stored. Each setter compares the incoming value
 * with that field, assigns it only when they differ, and then calls OnPropertyChanged with the
 * property's own name. No property reads or updates another, so the values share no state and can
 * be set in any order. No value is derived from another.
 */
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
    using System.ComponentModel;

    /// <summary>
    /// Model for one rating questionnaire. Each public property is a plain backing field with
    /// change notification through OnPropertyChanged from ViewModelBase, so a bound WPF view
    /// refreshes whenever a value is set to something new. No setter validates range or sign.
    /// Counts, money values and flags accept any value their type holds, including zero and
    /// negatives.
    /// </summary>
    public class RatingReg : ViewModelBase
    {

        /// <summary>
        /// Fields are declared in several places across the class rather than in one block. The
        /// backing field for NumRegFace is declared further down with the other counters.
        /// </summary>
        int _numEmitent;
        /// <summary>
        /// Every Description attribute in this class carries an empty text. Anything that reads it
        /// gets an empty caption.
        /// </summary>
        [Description("")]
        
        public long NumRegFace
        {
            // Returns the field with no conversion or fallback. On a fresh instance this is 0, the
            // default for long, until a caller assigns something else.
            get
            {
                return _NumRegFace;
            }
            set
            {
                // Every setter in this class follows this pattern. It assigns and notifies only
                // when the new value differs, so setting the same value twice raises one event,
                // not two. This keeps two-way bindings from looping.
                if( _NumRegFace != value )
                {
                    // The field is written before OnPropertyChanged is called. Any code that reads
                    // NumRegFace while the notification is being handled therefore gets the new
                    // value, not the old one. Swapping these two lines would change that.
                    _NumRegFace = value;
                    // The string passed to OnPropertyChanged must match the property name exactly.
                    // WPF matches bindings by this text, so a renamed property whose string is not
                    // updated silently stops refreshing the view.
                    OnPropertyChanged( "NumRegFace" );
                }
            }
        }

        /// <summary>
        /// NumEmitent is an int, while NumRegFace above is a long. A long value needs an explicit
        /// cast to go in here. In an unchecked context, casting 3,000,000,000 wraps to
        /// -1,294,967,296 instead of failing, and the setter stores that negative number as given.
        /// </summary>
        [Description("")]
        
        public int NumEmitent
        {
            get
            {
                return _numEmitent;
            }
            set
            {
                // If the value equals the stored one, for example 0 on a fresh instance, the field
                // stays untouched and OnPropertyChanged is not called.
                if( _numEmitent != value )
                {
                    _numEmitent = value;
                    OnPropertyChanged( "NumEmitent" );
                }
            }
        }

        /// <summary>
        /// Numeric fields without an initializer start at zero. An int holds up to 2,147,483,647
        /// and a long up to 9,223,372,036,854,775,807. That is the ceiling for any property built
        /// on these fields.
        /// </summary>
        int _torgnum;
        int _adrnum;
        int _pifnum;
        long _pifface;
        int _oblignum;
        long _obligface;
        /// <summary>
        /// _NumRegFace is the field that the NumRegFace property above reads and writes. It can be
        /// declared after its property because C# fields are in scope throughout the class.
        /// </summary>
        long _NumRegFace;
        /// <summary>
        /// _NumNominal is an int, while most of the operation and reregistration counters around it
        /// are long. The properties on these fields therefore accept different maximum values.
        /// </summary>
        int _NumNominal;
        long _NumOperNominal;
        long _NumRereg;
        long _NumReregOther;
        long _NumOperOther;
        /// <summary>
        /// Decimal share field. Like every Part* field here, it is never computed from the counts
        /// and only changes when a caller sets it.
        /// </summary>
        decimal _PartOperDay;
        long _NumOperTransfer;
        long _NumOperEmitent;
        /// <summary>
        /// _NumFilial and _NumRegion are int rather than long. Branch and region counts above the
        /// int range cannot be stored in them.
        /// </summary>
        int _NumFilial;
        int _NumRegion;
        /// <summary>
        /// _InsurValue is a decimal. Money amounts such as 0.10 keep their exact base-10 digits,
        /// without the binary rounding a double would add, within decimal's 28 to 29 significant
        /// digits.
        /// </summary>
        decimal _InsurValue;
        [Description("")]
        
        public int NumNominal
        {
            get
            {
                return _NumNominal;
            }
            set
            {
                if( _NumNominal != value )
                {
                    _NumNominal = value;
                    // Called only after the compare and assign above. A setter that skipped the
                    // compare would notify even when NumNominal is set to the value it already
                    // holds.
                    OnPropertyChanged( "NumNominal" );
                }
            }
        }

        /// <summary>
        /// Takes a long. An int count passes in through implicit widening with no loss, so callers
        /// that hold int values need no cast for this property.
        /// </summary>
        [Description("")]
        
        public long NumOperNominal
        {
            get
            {
                return _NumOperNominal;
            }
            set
            {
                if( _NumOperNominal != value )
                {
                    _NumOperNominal = value;
                    OnPropertyChanged( "NumOperNominal" );
                }
            }
        }

        /// <summary>
        /// Stored apart from NumReregOther below. Neither setter adds to or checks the other, so
        /// any total over the two has to be computed by whoever reads them.
        /// </summary>
        [Description("")]
        
        public long NumRereg
        {
            get
            {
                return _NumRereg;
            }
            set
            {
                if( _NumRereg != value )
                {
                    _NumRereg = value;
                    OnPropertyChanged( "NumRereg" );
                }
            }
        }

        [Description("")]
        
        public long NumReregOther
        {
            get
            {
                return _NumReregOther;
            }
            set
            {
                if( _NumReregOther != value )
                {
                    _NumReregOther = value;
                    OnPropertyChanged( "NumReregOther" );
                }
            }
        }

        /// <summary>
        /// NumOperOther is a plain long counter. Nothing here sums it with NumOperNominal,
        /// NumOperTransfer or NumOperEmitent.
        /// </summary>
        [Description("")]
        
        public long NumOperOther
        {
            get
            {
                return _NumOperOther;
            }
            set
            {
                if( _NumOperOther != value )
                {
                    _NumOperOther = value;
                    OnPropertyChanged( "NumOperOther" );
                }
            }
        }

        /// <summary>
        /// A decimal negative zero compares equal to 0. Assigning it over a stored zero therefore
        /// leaves the field unchanged and raises no notification.
        /// </summary>
        [Description("")]
        
        public decimal PartOperDay
        {
            get
            {
                return _PartOperDay;
            }
            set
            {
                // Decimal equality compares numeric value, not scale. Setting 1.50 over 1.5 counts
                // as unchanged and raises nothing.
                if( _PartOperDay != value )
                {
                    // The stored value keeps the scale it was first given. After 1.5 is stored, a
                    // later 1.50 is treated as unchanged, so a view that formats without a fixed
                    // pattern still shows 1.5.
                    _PartOperDay = value;
                    OnPropertyChanged( "PartOperDay" );
                }
            }
        }

        [Description("")]
        
        public long NumOperTransfer
        {
            get
            {
                return _NumOperTransfer;
            }
            set
            {
                if( _NumOperTransfer != value )
                {
                    _NumOperTransfer = value;
                    OnPropertyChanged( "NumOperTransfer" );
                }
            }
        }

        /// <summary>
        /// Separate from NumEmitent earlier in the class. That one is an int with its own field,
        /// and this one is a long. Setting either leaves the other as it was.
        /// </summary>
        [Description("")]
        
        public long NumOperEmitent
        {
            get
            {
                return _NumOperEmitent;
            }
            set
            {
                if( _NumOperEmitent != value )
                {
                    _NumOperEmitent = value;
                    OnPropertyChanged( "NumOperEmitent" );
                }
            }
        }

        /// <summary>
        /// NumFilial and NumRegion below are independent ints. A region count larger than the
        /// branch count, or the reverse, is accepted without complaint.
        /// </summary>
        [Description("")]
        
        public int NumFilial
        {
            get
            {
                return _NumFilial;
            }
            set
            {
                if( _NumFilial != value )
                {
                    _NumFilial = value;
                    OnPropertyChanged( "NumFilial" );
                }
            }
        }

        [Description("")]
        
        public int NumRegion
        {
            get
            {
                return _NumRegion;
            }
            set
            {
                if( _NumRegion != value )
                {
                    _NumRegion = value;
                    OnPropertyChanged( "NumRegion" );
                }
            }
        }

        /// <summary>
        /// Accepts zero and negative amounts alike. The setter rejects no sign or size, so any
        /// check that an insurance value is positive has to happen where the value is entered.
        /// </summary>
        [Description("")]
        
        public decimal InsurValue
        {
            get
            {
                return _InsurValue;
            }
            set
            {
                // The comparison is by numeric value, so 100 and 100.00 count as the same amount.
                // Replacing one with the other raises nothing.
                if( _InsurValue != value )
                {
                    _InsurValue = value;
                    OnPropertyChanged( "InsurValue" );
                }
            }
        }

        int _NumPerson;
        /// <summary>
        /// _PartPersonAttestate and _PartPersonQuality are decimals kept separate from _NumPerson.
        /// No code here derives either share from that count.
        /// </summary>
        decimal _PartPersonAttestate;
        decimal _PartPersonQuality;
        /// <summary>
        /// Fields named Is* are ints, not bools. The bound view and any storage must agree on which
        /// integers they use. The setter accepts any int, and a change from one non-zero value to
        /// another still raises a notification.
        /// </summary>
        int _IsStandart;
        int _IsAdr;
        int _IsPif;
        int _IsCreditor;
        int _IsIpoteka;
        int _IsPerson;
        int _IsRisk;
        int _IsProcedure;
        int _IsSpecComitet;
        int _IsAudit;
        int _IsMonitoringRisk;
        int _IsInsurVALDETO;
        int _IsCompSchema;
        int _IsCertEdo;
        int _IsPsed;
        int _IsEdoCD;
        int _IsCertSoft;
        /// <summary>
        /// _creditnum and _ipoteknum are the counts that go with the credit and ipotek text fields
        /// declared further down. Each one is set on its own.
        /// </summary>
        int _creditnum;
        int _ipoteknum;
        int _IsLkCorp;
        int _IsLkReestr;
        int _IsLkRereg;
        int _NumSubjectCO;
        int _NumSubjectFilial;
        int _NumFilialStarMin;
        /// <summary>
        /// _FinanceResult is a decimal, and its setter takes negative results as readily as
        /// positive ones.
        /// </summary>
        decimal _FinanceResult;
        int _NumPersonInsur;
        int _NumPersonInnerControl;
        int _NumPersonPodFt;
        int _NumPersonInfoSecure;
        int _IsReestrTSZH;
        int _IsReestrOOO;
        int _IsCertActs;
        int _IsCertInnerControl;
        int _IsCertInsur;
        int _IsCertDouble;
        int _IsComitetInsur;
        int _IsCertInfoSecure;
        int _IsPartadchain;
        int _IsLkChangeAnketa;
        int _IsRegistryIssuers;
        int _IsDocSecurePodFt;
        int _IsSedStar;
        int _IsPlatform;
        int _NumOperOpenAccount;
        decimal _PartPersonInsur;
        decimal _PartPersonInnerControl;
        decimal _PartPersonPodFt;
        decimal _PartPersonInfoSecure;
        int _NumPersonPniimr;
        decimal _PartPersonPniimr;
        /// <summary>
        /// Holds a head count. The share properties that follow are not checked against it, so a
        /// share can be set while NumPerson is still 0.
        /// </summary>
        [Description("")]
        
        public int NumPerson
        {
            get
            {
                return _NumPerson;
            }
            set
            {
                if( _NumPerson != value )
                {
                    _NumPerson = value;
                    OnPropertyChanged( "NumPerson" );
                }
            }
        }
        /// <summary>
        /// The setter fixes no unit or range. 0.5 and 50 are both stored exactly as given, so
        /// writer and reader must agree on what scale a share uses.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonAttestate
        {
            get
            {
                return _PartPersonAttestate;
            }
            set
            {
                if( _PartPersonAttestate != value )
                {
                    _PartPersonAttestate = value;
                    OnPropertyChanged( "PartPersonAttestate" );
                }
            }
        }
        [Description("")]
        
        public decimal PartPersonQuality
        {
            get
            {
                return _PartPersonQuality;
            }
            set
            {
                if( _PartPersonQuality != value )
                {
                    _PartPersonQuality = value;
                    OnPropertyChanged( "PartPersonQuality" );
                }
            }
        }
        /// <summary>
        /// An int flag. C# has no implicit conversion from bool to int, so a caller holding true or
        /// false has to map it to an integer before assigning.
        /// </summary>
        [Description("")]
        
        public int IsStandart
        {
            get
            {
                return _IsStandart;
            }
            set
            {
                if( _IsStandart != value )
                {
                    _IsStandart = value;
                    OnPropertyChanged( "IsStandart" );
                }
            }
        }
        /// <summary>
        /// IsAdr is stored apart from the adr text and the adrnum count further down. Setting any
        /// one of the three leaves the other two unchanged.
        /// </summary>
        [Description("")]
        
        public int IsAdr
        {
            get
            {
                return _IsAdr;
            }
            set
            {
                if( _IsAdr != value )
                {
                    _IsAdr = value;
                    OnPropertyChanged( "IsAdr" );
                }
            }
        }
        /// <summary>
        /// IsPif does not follow pif, pifnum or pifface. A flag of 0 alongside a non-empty pif text
        /// is stored as given.
        /// </summary>
        [Description("")]
        
        public int IsPif
        {
            get
            {
                return _IsPif;
            }
            set
            {
                if( _IsPif != value )
                {
                    _IsPif = value;
                    OnPropertyChanged( "IsPif" );
                }
            }
        }
        /// <summary>
        /// IsCreditor does not follow credit or creditnum. A flag of 0 with a non-zero creditnum is
        /// stored without complaint.
        /// </summary>
        [Description("")]
        
        public int IsCreditor
        {
            get
            {
                return _IsCreditor;
            }
            set
            {
                if( _IsCreditor != value )
                {
                    _IsCreditor = value;
                    OnPropertyChanged( "IsCreditor" );
                }
            }
        }
        /// <summary>
        /// IsIpoteka works the same way as IsCreditor. It has no link to ipotek or ipoteknum, and
        /// nothing keeps the three consistent.
        /// </summary>
        [Description("")]
        
        public int IsIpoteka
        {
            get
            {
                return _IsIpoteka;
            }
            set
            {
                if( _IsIpoteka != value )
                {
                    _IsIpoteka = value;
                    OnPropertyChanged( "IsIpoteka" );
                }
            }
        }
        /// <summary>
        /// IsPerson is independent of NumPerson. A zero flag with a positive head count, or the
        /// reverse, is accepted.
        /// </summary>
        [Description("")]
        
        public int IsPerson
        {
            get
            {
                return _IsPerson;
            }
            set
            {
                if( _IsPerson != value )
                {
                    _IsPerson = value;
                    OnPropertyChanged( "IsPerson" );
                }
            }
        }
        /// <summary>
        /// IsRisk and IsMonitoringRisk further down are separate fields. Setting one never changes
        /// the other.
        /// </summary>
        [Description("")]
        
        public int IsRisk
        {
            get
            {
                return _IsRisk;
            }
            set
            {
                if( _IsRisk != value )
                {
                    _IsRisk = value;
                    OnPropertyChanged( "IsRisk" );
                }
            }
        }
        [Description("")]
        
        public int IsProcedure
        {
            get
            {
                return _IsProcedure;
            }
            set
            {
                if( _IsProcedure != value )
                {
                    _IsProcedure = value;
                    OnPropertyChanged( "IsProcedure" );
                }
            }
        }
        [Description("")]
        
        public int IsSpecComitet
        {
            get
            {
                return _IsSpecComitet;
            }
            set
            {
                if( _IsSpecComitet != value )
                {
                    _IsSpecComitet = value;
                    OnPropertyChanged( "IsSpecComitet" );
                }
            }
        }
        [Description("")]
        
        public int IsAudit
        {
            get
            {
                return _IsAudit;
            }
            set
            {
                if( _IsAudit != value )
                {
                    _IsAudit = value;
                    OnPropertyChanged( "IsAudit" );
                }
            }
        }
        [Description("")]
        
        public int IsMonitoringRisk
        {
            get
            {
                return _IsMonitoringRisk;
            }
            set
            {
                if( _IsMonitoringRisk != value )
                {
                    _IsMonitoringRisk = value;
                    OnPropertyChanged( "IsMonitoringRisk" );
                }
            }
        }
        /// <summary>
        /// The property name passed below must keep this exact mixed case. A notification for a
        /// name that differs only in case does not match this property.
        /// </summary>
        [Description("")]
        
        public int IsInsurVALDETO
        {
            get
            {
                return _IsInsurVALDETO;
            }
            set
            {
                if( _IsInsurVALDETO != value )
                {
                    _IsInsurVALDETO = value;
                    OnPropertyChanged( "IsInsurVALDETO" );
                }
            }
        }
        [Description("")]
        
        public int IsCompSchema
        {
            get
            {
                return _IsCompSchema;
            }
            set
            {
                if( _IsCompSchema != value )
                {
                    _IsCompSchema = value;
                    OnPropertyChanged( "IsCompSchema" );
                }
            }
        }
        [Description("")]
        
        public int IsCertEdo
        {
            get
            {
                return _IsCertEdo;
            }
            set
            {
                if( _IsCertEdo != value )
                {
                    _IsCertEdo = value;
                    OnPropertyChanged( "IsCertEdo" );
                }
            }
        }
        [Description("")]
        
        public int IsPsed
        {
            get
            {
                return _IsPsed;
            }
            set
            {
                if( _IsPsed != value )
                {
                    _IsPsed = value;
                    OnPropertyChanged( "IsPsed" );
                }
            }
        }
        /// <summary>
        /// Like the other flags, it starts at 0 on a fresh instance. Reading it before any
        /// assignment gives 0, with no separate unset state.
        /// </summary>
        [Description("")]
        
        public int IsEdoCD
        {
            get
            {
                return _IsEdoCD;
            }
            set
            {
                if( _IsEdoCD != value )
                {
                    _IsEdoCD = value;
                    OnPropertyChanged( "IsEdoCD" );
                }
            }
        }
        [Description("")]
        
        public int IsCertSoft
        {
            get
            {
                return _IsCertSoft;
            }
            set
            {
                if( _IsCertSoft != value )
                {
                    _IsCertSoft = value;
                    OnPropertyChanged( "IsCertSoft" );
                }
            }
        }
        /// <summary>
        /// CurrencyID starts as an empty string, not null, through its field initializer. A view
        /// bound to it shows an empty value until one is assigned. Setting null is still accepted
        /// and raises a change, because null differs from the empty string.
        /// </summary>
        [Description("")]
        
        public string CurrencyID
        {
            // Returns the stored string reference. Strings are immutable, so a caller cannot
            // change the stored text through the returned value.
            get
            {
                return _CurrencyID;
            }
            set
            {
                // String comparison here is by value, so assigning an equal string from another
                // source raises no event.
                if( _CurrencyID != value )
                {
                    // The comparison above is ordinal and case-sensitive. Changing "abc" to "ABC"
                    // therefore counts as a change, stores the new text and raises a notification.
                    _CurrencyID = value;
                    OnPropertyChanged( "CurrencyID" );
                }
            }
        }

        /// <summary>
        /// All text fields start as empty strings so that bound text boxes and string comparisons
        /// see a value rather than null on a fresh instance. Numeric and flag fields rely on the
        /// default of zero.
        /// </summary>
        private string _torg = string.Empty;
        private string _adr = string.Empty;
        /// <summary>
        /// _bigfact has no numeric partner field. The texts torg, adr, pif, oblig, credit and
        /// ipotek each have at least one.
        /// </summary>
        private string _bigfact = string.Empty;
        private string _pif = string.Empty;
        private string _oblig = string.Empty;
        /// <summary>
        /// _CurrencyID backs the CurrencyID property declared above these fields. Its initializer
        /// runs when the instance is created, before any property is read.
        /// </summary>
        string _CurrencyID = string.Empty;
        /// <summary>
        /// These two fields have no explicit access modifier. They are private by default, the same
        /// as the ones above.
        /// </summary>
        string _credit = string.Empty;
        string _ipotek = string.Empty;
        /// <summary>
        /// Takes any string, including whitespace or very long text. Nothing trims it, limits its
        /// length or changes its case before storing.
        /// </summary>
        [Description("")]
        
        public string torg
        {
            get
            {
                return _torg;
            }
            set
            {
                // Assigning null over the initial empty string counts as a change. Assigning the
                // empty string back counts as another, so a view that alternates between the two
                // raises a notification each time.
                if( _torg != value )
                {
                    _torg = value;
                    OnPropertyChanged( "torg" );
                }
            }
        }

        /// <summary>
        /// Count that goes with the torg text. Zero is both the default and a valid stored value,
        /// so an unset count cannot be told apart from an explicit zero.
        /// </summary>
        [Description("")]
        
        public int torgnum
        {
            get
            {
                return _torgnum;
            }
            set
            {
                if( _torgnum != value )
                {
                    _torgnum = value;
                    OnPropertyChanged( "torgnum" );
                }
            }
        }

        [Description("")]
        
        public string adr
        {
            get
            {
                return _adr;
            }
            set
            {
                if( _adr != value )
                {
                    _adr = value;
                    OnPropertyChanged( "adr" );
                }
            }
        }

        /// <summary>
        /// A negative count is stored as given. Nothing ties adrnum to whether adr holds any text.
        /// </summary>
        [Description("")]
        
        public int adrnum
        {
            get
            {
                return _adrnum;
            }
            set
            {
                if( _adrnum != value )
                {
                    _adrnum = value;
                    OnPropertyChanged( "adrnum" );
                }
            }
        }

        /// <summary>
        /// bigfact stands alone, with no count or flag paired to it in this class.
        /// </summary>
        [Description("")]
        
        public string bigfact
        {
            get
            {
                return _bigfact;
            }
            set
            {
                if( _bigfact != value )
                {
                    _bigfact = value;
                    OnPropertyChanged( "bigfact" );
                }
            }
        }

        [Description("")]
        
        public string pif
        {
            get
            {
                return _pif;
            }
            set
            {
                if( _pif != value )
                {
                    _pif = value;
                    OnPropertyChanged( "pif" );
                }
            }
        }

        /// <summary>
        /// pifnum is an int count. Values above 2,147,483,647 cannot be assigned without a cast
        /// that wraps.
        /// </summary>
        [Description("")]
        
        public int pifnum
        {
            get
            {
                return _pifnum;
            }
            set
            {
                if( _pifnum != value )
                {
                    _pifnum = value;
                    OnPropertyChanged( "pifnum" );
                }
            }
        }

        /// <summary>
        /// pifface is a long while pifnum beside it is an int. This total can hold values beyond
        /// 2,147,483,647 that the count cannot.
        /// </summary>
        [Description("")]
        
        public long pifface
        {
            get
            {
                return _pifface;
            }
            set
            {
                if( _pifface != value )
                {
                    _pifface = value;
                    OnPropertyChanged( "pifface" );
                }
            }
        }

        [Description("")]
        
        public string oblig
        {
            get
            {
                return _oblig;
            }
            set
            {
                if( _oblig != value )
                {
                    _oblig = value;
                    OnPropertyChanged( "oblig" );
                }
            }
        }

        /// <summary>
        /// oblignum and oblig are separate. Emptying the oblig text does not reset this count to
        /// zero.
        /// </summary>
        [Description("")]
        
        public int oblignum
        {
            get
            {
                return _oblignum;
            }
            set
            {
                if( _oblignum != value )
                {
                    _oblignum = value;
                    OnPropertyChanged( "oblignum" );
                }
            }
        }

        /// <summary>
        /// obligface is a long, like pifface. It accepts totals well past the int range, and
        /// negatives too.
        /// </summary>
        [Description("")]
        
        public long obligface
        {
            get
            {
                return _obligface;
            }
            set
            {
                if( _obligface != value )
                {
                    _obligface = value;
                    OnPropertyChanged( "obligface" );
                }
            }
        }
        [Description("")]
        
        public string credit
        {
            get
            {
                return _credit;
            }
            set
            {
                if( _credit != value )
                {
                    _credit = value;
                    OnPropertyChanged( "credit" );
                }
            }
        }
        /// <summary>
        /// creditnum is an int and is stored apart from the credit text. A positive count next to
        /// an empty text is accepted.
        /// </summary>
        [Description("")]
        
        public int creditnum
        {
            get
            {
                return _creditnum;
            }
            set
            {
                if( _creditnum != value )
                {
                    _creditnum = value;
                    OnPropertyChanged( "creditnum" );
                }
            }
        }
        [Description("")]
        
        public string ipotek
        {
            get
            {
                return _ipotek;
            }
            set
            {
                if( _ipotek != value )
                {
                    _ipotek = value;
                    OnPropertyChanged( "ipotek" );
                }
            }
        }
        /// <summary>
        /// ipoteknum works the same way as creditnum. It has no link to the ipotek text or to the
        /// IsIpoteka flag.
        /// </summary>
        [Description("")]
        
        public int ipoteknum
        {
            get
            {
                return _ipoteknum;
            }
            set
            {
                if( _ipoteknum != value )
                {
                    _ipoteknum = value;
                    OnPropertyChanged( "ipoteknum" );
                }
            }
        }
        /// <summary>
        /// IsLkCorp, IsLkReestr and IsLkRereg are three separate int flags. Each can hold any
        /// integer, independent of the others.
        /// </summary>
        [Description("")]
        
        public int IsLkCorp
        {
            get
            {
                return _IsLkCorp;
            }
            set
            {
                if( _IsLkCorp != value )
                {
                    _IsLkCorp = value;
                    OnPropertyChanged( "IsLkCorp" );
                }
            }
        }
        [Description("")]
        
        public int IsLkReestr
        {
            get
            {
                return _IsLkReestr;
            }
            set
            {
                if( _IsLkReestr != value )
                {
                    _IsLkReestr = value;
                    OnPropertyChanged( "IsLkReestr" );
                }
            }
        }
        [Description("")]
        
        public int IsLkRereg
        {
            get
            {
                return _IsLkRereg;
            }
            set
            {
                if( _IsLkRereg != value )
                {
                    _IsLkRereg = value;
                    OnPropertyChanged( "IsLkRereg" );
                }
            }
        }
        /// <summary>
        /// NumSubjectCO and NumSubjectFilial below are stored independently. Nothing computes a
        /// total over the two.
        /// </summary>
        [Description("")]
        
        public int NumSubjectCO
        {
            get
            {
                return _NumSubjectCO;
            }
            set
            {
                if( _NumSubjectCO != value )
                {
                    _NumSubjectCO = value;
                    OnPropertyChanged( "NumSubjectCO" );
                }
            }
        }
        [Description("")]
        
        public int NumSubjectFilial
        {
            get
            {
                return _NumSubjectFilial;
            }
            set
            {
                if( _NumSubjectFilial != value )
                {
                    _NumSubjectFilial = value;
                    OnPropertyChanged( "NumSubjectFilial" );
                }
            }
        }
        /// <summary>
        /// Stored apart from NumFilial. A value larger than NumFilial is accepted, because neither
        /// setter compares the two.
        /// </summary>
        [Description("")]
        
        public int NumFilialStarMin
        {
            get
            {
                return _NumFilialStarMin;
            }
            set
            {
                if( _NumFilialStarMin != value )
                {
                    _NumFilialStarMin = value;
                    OnPropertyChanged( "NumFilialStarMin" );
                }
            }
        }
        /// <summary>
        /// A loss goes in as a negative decimal. Zero is both the default and a valid result, so an
        /// unset value reads the same as a reported zero.
        /// </summary>
        [Description("")]
        
        public decimal FinanceResult
        {
            get
            {
                return _FinanceResult;
            }
            set
            {
                if( _FinanceResult != value )
                {
                    _FinanceResult = value;
                    OnPropertyChanged( "FinanceResult" );
                }
            }
        }
        /// <summary>
        /// Shares a name stem with PartPersonInsur further down, but the two are set separately.
        /// Updating the count leaves the share at its previous value.
        /// </summary>
        [Description("")]
        
        public int NumPersonInsur
        {
            get
            {
                return _NumPersonInsur;
            }
            set
            {
                if( _NumPersonInsur != value )
                {
                    _NumPersonInsur = value;
                    OnPropertyChanged( "NumPersonInsur" );
                }
            }
        }
        /// <summary>
        /// NumPersonInnerControl pairs by name with PartPersonInnerControl. Neither setter updates
        /// the other.
        /// </summary>
        [Description("")]
        
        public int NumPersonInnerControl
        {
            get
            {
                return _NumPersonInnerControl;
            }
            set
            {
                if( _NumPersonInnerControl != value )
                {
                    _NumPersonInnerControl = value;
                    OnPropertyChanged( "NumPersonInnerControl" );
                }
            }
        }
        /// <summary>
        /// NumPersonPodFt and PartPersonPodFt are stored independently. A share can stay non-zero
        /// after this count goes back to 0.
        /// </summary>
        [Description("")]
        
        public int NumPersonPodFt
        {
            get
            {
                return _NumPersonPodFt;
            }
            set
            {
                if( _NumPersonPodFt != value )
                {
                    _NumPersonPodFt = value;
                    OnPropertyChanged( "NumPersonPodFt" );
                }
            }
        }
        /// <summary>
        /// NumPersonInfoSecure is independent of PartPersonInfoSecure and of IsCertInfoSecure. Each
        /// has its own field.
        /// </summary>
        [Description("")]
        
        public int NumPersonInfoSecure
        {
            get
            {
                return _NumPersonInfoSecure;
            }
            set
            {
                if( _NumPersonInfoSecure != value )
                {
                    _NumPersonInfoSecure = value;
                    OnPropertyChanged( "NumPersonInfoSecure" );
                }
            }
        }
        /// <summary>
        /// IsReestrTSZH and IsReestrOOO below are separate int flags. Both can be non-zero at the
        /// same time.
        /// </summary>
        [Description("")]
        
        public int IsReestrTSZH
        {
            get
            {
                return _IsReestrTSZH;
            }
            set
            {
                if( _IsReestrTSZH != value )
                {
                    _IsReestrTSZH = value;
                    OnPropertyChanged( "IsReestrTSZH" );
                }
            }
        }
        [Description("")]
        
        public int IsReestrOOO
        {
            get
            {
                return _IsReestrOOO;
            }
            set
            {
                if( _IsReestrOOO != value )
                {
                    _IsReestrOOO = value;
                    OnPropertyChanged( "IsReestrOOO" );
                }
            }
        }
        /// <summary>
        /// The IsCert* flags from here to IsCertInfoSecure each have their own field. Setting one
        /// leaves the rest unchanged.
        /// </summary>
        [Description("")]
        
        public int IsCertActs
        {
            get
            {
                return _IsCertActs;
            }
            set
            {
                if( _IsCertActs != value )
                {
                    _IsCertActs = value;
                    OnPropertyChanged( "IsCertActs" );
                }
            }
        }
        [Description("")]
        
        public int IsCertInnerControl
        {
            get
            {
                return _IsCertInnerControl;
            }
            set
            {
                if( _IsCertInnerControl != value )
                {
                    _IsCertInnerControl = value;
                    OnPropertyChanged( "IsCertInnerControl" );
                }
            }
        }
        [Description("")]
        
        public int IsCertInsur
        {
            get
            {
                return _IsCertInsur;
            }
            set
            {
                if( _IsCertInsur != value )
                {
                    _IsCertInsur = value;
                    OnPropertyChanged( "IsCertInsur" );
                }
            }
        }
        [Description("")]
        
        public int IsCertDouble
        {
            get
            {
                return _IsCertDouble;
            }
            set
            {
                if( _IsCertDouble != value )
                {
                    _IsCertDouble = value;
                    OnPropertyChanged( "IsCertDouble" );
                }
            }
        }
        [Description("")]
        
        public int IsComitetInsur
        {
            get
            {
                return _IsComitetInsur;
            }
            set
            {
                if( _IsComitetInsur != value )
                {
                    _IsComitetInsur = value;
                    OnPropertyChanged( "IsComitetInsur" );
                }
            }
        }
        [Description("")]
        
        public int IsCertInfoSecure
        {
            get
            {
                return _IsCertInfoSecure;
            }
            set
            {
                if( _IsCertInfoSecure != value )
                {
                    _IsCertInfoSecure = value;
                    OnPropertyChanged( "IsCertInfoSecure" );
                }
            }
        }
        [Description("")]
        
        public int IsPartadchain
        {
            get
            {
                return _IsPartadchain;
            }
            set
            {
                if( _IsPartadchain != value )
                {
                    _IsPartadchain = value;
                    OnPropertyChanged( "IsPartadchain" );
                }
            }
        }
        /// <summary>
        /// An int flag like the others. It can be set whatever value IsLkCorp, IsLkReestr or
        /// IsLkRereg hold.
        /// </summary>
        [Description("")]
        
        public int IsLkChangeAnketa
        {
            get
            {
                return _IsLkChangeAnketa;
            }
            set
            {
                if( _IsLkChangeAnketa != value )
                {
                    _IsLkChangeAnketa = value;
                    OnPropertyChanged( "IsLkChangeAnketa" );
                }
            }
        }
        [Description("")]
        
        public int IsRegistryIssuers
        {
            get
            {
                return _IsRegistryIssuers;
            }
            set
            {
                if( _IsRegistryIssuers != value )
                {
                    _IsRegistryIssuers = value;
                    OnPropertyChanged( "IsRegistryIssuers" );
                }
            }
        }
        [Description("")]
        
        public int IsDocSecurePodFt
        {
            get
            {
                return _IsDocSecurePodFt;
            }
            set
            {
                if( _IsDocSecurePodFt != value )
                {
                    _IsDocSecurePodFt = value;
                    OnPropertyChanged( "IsDocSecurePodFt" );
                }
            }
        }
        [Description("")]
        
        public int IsSedStar
        {
            get
            {
                return _IsSedStar;
            }
            set
            {
                if( _IsSedStar != value )
                {
                    _IsSedStar = value;
                    OnPropertyChanged( "IsSedStar" );
                }
            }
        }
        /// <summary>
        /// The last flag property in the class. It follows the same compare, assign and notify
        /// steps as the flags above.
        /// </summary>
        [Description("")]
        
        public int IsPlatform
        {
            get
            {
                return _IsPlatform;
            }
            set
            {
                if( _IsPlatform != value )
                {
                    _IsPlatform = value;
                    OnPropertyChanged( "IsPlatform" );
                }
            }
        }
        /// <summary>
        /// Declared as int, unlike most other operation counts here, which are long. Values above
        /// the int range cannot be assigned.
        /// </summary>
        [Description("")]
        
        public int NumOperOpenAccount
        {
            // When read into a long expression, the int widens implicitly. Adding it to the long
            // operation counters needs no cast, and the sum is a long.
            get
            {
                return _NumOperOpenAccount;
            }
            set
            {
                if( _NumOperOpenAccount != value )
                {
                    _NumOperOpenAccount = value;
                    OnPropertyChanged( "NumOperOpenAccount" );
                }
            }
        }
        /// <summary>
        /// Assigning a double needs an explicit cast to decimal. The cast rounds to decimal
        /// precision, so a double 0.1 cast this way is stored as 0.1.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonInsur
        {
            get
            {
                return _PartPersonInsur;
            }
            set
            {
                if( _PartPersonInsur != value )
                {
                    _PartPersonInsur = value;
                    OnPropertyChanged( "PartPersonInsur" );
                }
            }
        }
        /// <summary>
        /// PartPersonInnerControl is stored as given. It is neither limited to a range nor computed
        /// from NumPersonInnerControl.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonInnerControl
        {
            get
            {
                return _PartPersonInnerControl;
            }
            set
            {
                if( _PartPersonInnerControl != value )
                {
                    _PartPersonInnerControl = value;
                    OnPropertyChanged( "PartPersonInnerControl" );
                }
            }
        }
        /// <summary>
        /// PartPersonPodFt keeps whatever scale it was first given. A later value that differs only
        /// in trailing zeros is treated as unchanged.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonPodFt
        {
            get
            {
                return _PartPersonPodFt;
            }
            set
            {
                if( _PartPersonPodFt != value )
                {
                    _PartPersonPodFt = value;
                    OnPropertyChanged( "PartPersonPodFt" );
                }
            }
        }
        /// <summary>
        /// PartPersonInfoSecure accepts negative values and values above any percentage limit,
        /// because the setter checks nothing but equality.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonInfoSecure
        {
            get
            {
                return _PartPersonInfoSecure;
            }
            set
            {
                if( _PartPersonInfoSecure != value )
                {
                    _PartPersonInfoSecure = value;
                    OnPropertyChanged( "PartPersonInfoSecure" );
                }
            }
        }
        /// <summary>
        /// Count paired with the decimal PartPersonPniimr below. Nothing links the two, so a count
        /// of zero with a non-zero share is stored as given.
        /// </summary>
        [Description("")]
        
        public int NumPersonPniimr
        {
            get
            {
                return _NumPersonPniimr;
            }
            set
            {
                if( _NumPersonPniimr != value )
                {
                    _NumPersonPniimr = value;
                    OnPropertyChanged( "NumPersonPniimr" );
                }
            }
        }
        /// <summary>
        /// The last property of the class. A new value added here needs its own field plus a getter
        /// and a setter that compares, assigns, and passes the exact property name to
        /// OnPropertyChanged.
        /// </summary>
        [Description("")]
        
        public decimal PartPersonPniimr
        {
            get
            {
                return _PartPersonPniimr;
            }
            set
            {
                if( _PartPersonPniimr != value )
                {
                    _PartPersonPniimr = value;
                    OnPropertyChanged( "PartPersonPniimr" );
                }
            }
        }
    }

}
