/*
 * Holds one whole questionnaire as a single object graph: enum-typed mode and type, a version
 * string, several single nested sections, and many TrulyObservableCollection lists of row types
 * such as CbService, Fond and Emitent. The root is a plain class with auto-properties and no
 * change notification of its own, so only the rows and collections can report edits, and replacing
 * a whole property value is silent. Several lists share one element type and differ only by
 * property name, so code must go by the property, not the row type, to know which list a row
 * belongs to.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Valdeto.Anketa.Common;
using Valdeto.Anketa.Enums;

namespace Valdeto.Anketa.Model
{
  /// <summary>
  /// Root of one questionnaire. Every collection and nested object starts out null, because no
  /// initializer or constructor is declared, so a reader or binder must assign each before use.
  /// </summary>
  public class AnketaRCB
  {
    /// <summary>
    /// Mode and Type use codeMode and codeType from Valdeto.Anketa.Enums; until assigned, each
    /// holds its enum's default of zero.
    /// </summary>
    [Description("")]
    public codeMode Mode { get; set; }
    [Description("")]
    public codeType Type { get; set; }
    /// <summary>
    /// Version is free text with no format check here, and it stays null until something assigns
    /// it.
    /// </summary>
    [Description("")]
    public string Version { get; set; }
    [Description("")]
    public Period Period { get; set; }
    [Description("")]
    public GeneralInfo GeneralInfo { get; set; }
    [Description("")]
    public TrulyObservableCollection<License> License { get; set; }
    [Description("")]
    public Registr Registr { get; set; }
    [Description("")]
    public Depo Depo { get; set; }
    [Description("")]
    public TrulyObservableCollection<Filial> Filial { get; set; }
    [Description("")]
    public TrulyObservableCollection<Agency> Agency { get; set; }
    [Description("")]
    public TrulyObservableCollection<Emitent> Emitent { get; set; }
    /// <summary>
    /// EmitentPif and EmitentIcu hold the same Emitent type as Emitent, and nothing in this class
    /// stops one row object from sitting in more than one of the three lists.
    /// </summary>
    [Description("")]
    public TrulyObservableCollection<Emitent> EmitentPif { get; set; }
    [Description("")]
    public TrulyObservableCollection<Emitent> EmitentIcu { get; set; }
    [Description("")]
    public TrulyObservableCollection<Reestr> Reestr { get; set; }
    /// <summary>
    /// ReestrPif and ReestrIcu reuse the Reestr row type in the same way as the Emitent lists
    /// above.
    /// </summary>
    [Description("")]
    public TrulyObservableCollection<Reestr> ReestrPif { get; set; }
    [Description("")]
    public TrulyObservableCollection<Reestr> ReestrIcu { get; set; }
    [Description("")]
    public TrulyObservableCollection<OperVolume> OperVolume { get; set; }
    [Description("")]
    public TrulyObservableCollection<Tagent> Tagent{ get; set; }
    [Description("")]
    public TrulyObservableCollection<TagentEmitent> TagentEmitent { get; set; }
    [Description("")]
    public TrulyObservableCollection<Nominal> Nominal { get; set; }
    [Description("")]
    public TrulyObservableCollection<NominalEmitent> NominalEmitent { get; set; }
    /// <summary>
    /// CbService1 to CbService4 are four independent lists of the same row type, likewise CbUchet1
    /// to CbUchet3 below.
    /// </summary>
    [Description("")]
    public TrulyObservableCollection<CbService> CbService1 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbService> CbService2 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbService> CbService3 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbService> CbService4 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbUchet> CbUchet1 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbUchet> CbUchet2 { get; set; }
    [Description("")]
    public TrulyObservableCollection<CbUchet> CbUchet3 { get; set; }
    /// <summary>
    /// Fond1 to Fond5 are five separate lists of Fond rows that share no state.
    /// </summary>
    [Description("")]
    public TrulyObservableCollection<Fond> Fond1 { get; set; }
    [Description("")]
    public TrulyObservableCollection<Fond> Fond2 { get; set; }
    [Description("")]
    public TrulyObservableCollection<Fond> Fond3 { get; set; }
    [Description("")]
    public TrulyObservableCollection<Fond> Fond4 { get; set; }
    [Description("")]
    public TrulyObservableCollection<Fond> Fond5 { get; set; }
    [Description("")]
    public TrulyObservableCollection<Insur> Insur { get; set; }
    [Description("")]
    public RatingReg RatingReg { get; set; }
    [Description("")]
    public RatingDepo RatingDepo { get; set; }
    [Description("")]
    public RatingSD RatingSD { get; set; }
    [Description("")]
    public FinanceResults FinanceResults { get; set; }

    [Description("")]
    public TrulyObservableCollection<Sro> Sro { get; set; }
    
    /// <summary>
    /// Unlike every other property here, Attach has no Description attribute, so code that reads
    /// descriptions by reflection finds none for it.
    /// </summary>
    public TrulyObservableCollection<AttachInfo> Attach { get; set; }
  }
}
