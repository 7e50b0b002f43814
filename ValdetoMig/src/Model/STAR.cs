/*
 * Plain data classes: a STAR root holds a date as text and as a DateTime, one StarMembers holder
 * and three Issuers holders, and each holder wraps a list so XmlSerializer writes its items as
 * repeated child elements. Every reference-typed getter returns an empty string or a fresh empty
 * object when its field is null, so readers need no null checks. That fallback is built on each
 * call and never stored back into the field, so anything added to it is lost. To change a
 * collection whose field may be null, assign a filled one through the setter.
 */
using System;
using System.Collections.Generic;

using Valdeto.Mig.Common;

using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
    [Serializable()]
    public class STAR
    {
        private string _Date = string.Empty;
        /// <summary>
        /// DateNorm starts at the construction time and is not parsed from Date. The two are set
        /// independently, and nothing here keeps them consistent.
        /// </summary>
        private DateTime _DateNorm = DateTime.Now;
        private StarMembers _StarMembers = new StarMembers();
        /// <summary>
        /// The three issuer holders share one type, and the caller that fills the object decides
        /// which list an Issuer goes into.
        /// </summary>
        private Issuers _IssuersInValidProxys = new Issuers();
        private Issuers _AllOtherIssuers = new Issuers();
        private Issuers _Issuers = new Issuers();

        public string Date { get { return _Date; } set { _Date = value; } }
        public DateTime DateNorm { get { return _DateNorm; } set { _DateNorm = value; } }
        /// <summary>
        /// With a null field, StarMembers.StarMember.Add(x) adds x to a throwaway list that the
        /// next read replaces with another empty one.
        /// </summary>
        public StarMembers StarMembers { get { return _StarMembers??new StarMembers(); } set { _StarMembers = value; } }
        public Issuers IssuersInValidProxys { get { return _IssuersInValidProxys??new Issuers(); } set { _IssuersInValidProxys = value; } }
        public Issuers AllOtherIssuers { get { return _AllOtherIssuers??new Issuers(); } set { _AllOtherIssuers = value; } }
        public Issuers Issuers { get { return _Issuers ?? new Issuers(); } set { _Issuers = value; } }
    }
    [Serializable()]
    public class StarMembers
    {
        private List<StarMember> _StarMember = new List<StarMember>();
        /// <summary>
        /// XmlElement on the list makes each item a StarMember element directly inside StarMembers,
        /// with no extra element wrapping the list itself.
        /// </summary>
        [XmlElement("StarMember")]
        public List<StarMember> StarMember { get { return _StarMember ?? new List<StarMember>(); } set { _StarMember = value; } }
    }
    [Serializable()]
    public class StarMember
    {
        /// <summary>
        /// ID needs no null fallback because an int defaults to 0, which is what it keeps when no
        /// value is assigned.
        /// </summary>
        private int _ID;
        private string _FullName = string.Empty;
        private string _ShortName = string.Empty;
        private string _Name = string.Empty;
        private string _INN = string.Empty;
        private string _OGRN = string.Empty;
        private string _KPP = string.Empty;
        private string _License = string.Empty;
        private string _DateOfLicensing = string.Empty;
        private string _LicensingAuthority = string.Empty;
        private string _Phone = string.Empty;
        /// <summary>
        /// InSTAR is free text, and a null assigned to it reads back as an empty string through the
        /// getter.
        /// </summary>
        private string _InSTAR = string.Empty;
        private string _Address = string.Empty;

        public int ID { get { return _ID; } set { _ID = value; } }
        public string FullName { get { return _FullName ?? string.Empty; } set { _FullName = value; } }
        public string ShortName { get { return _ShortName ?? string.Empty; } set { _ShortName = value; } }
        public string Name { get { return _Name ?? string.Empty; } set { _Name = value; } }
        public string INN { get { return _INN ?? string.Empty; } set { _INN = value; } }
        public string OGRN { get { return _OGRN ?? string.Empty; } set { _OGRN = value; } }
        public string KPP { get { return _KPP ?? string.Empty; } set { _KPP = value; } }
        public string License { get { return _License ?? string.Empty; } set { _License = value; } }
        public string DateOfLicensing { get { return _DateOfLicensing ?? string.Empty; } set { _DateOfLicensing = value; } }
        public string LicensingAuthority { get { return _LicensingAuthority ?? string.Empty; } set { _LicensingAuthority = value; } }
        public string Phone { get { return _Phone ?? string.Empty; } set { _Phone = value; } }
        public string InSTAR { get { return _InSTAR ?? string.Empty; } set { _InSTAR = value; } }
        public string Address { get { return _Address ?? string.Empty; } set { _Address = value; } }
        
    }
    [Serializable()]
    public class Issuers
    {
        private List<Issuer> _Issuer = new List<Issuer>();
        /// <summary>
        /// As in StarMembers, each Issuer is written as a repeated Issuer element with no wrapper
        /// for the list.
        /// </summary>
        [XmlElement("Issuer")]
        public List<Issuer> Issuer { get { return _Issuer ?? new List<Issuer>(); } set { _Issuer = value; } }
    }
    [Serializable()]
    public class Issuer
    {
        private int _ID;
        private string _FullName = string.Empty;
        /// <summary>
        /// PlaceOfRegistry is an int, so a missing value cannot be told apart from an explicit 0.
        /// </summary>
        private int _PlaceOfRegistry;
        private string _OGRN = string.Empty;
        private string _Address = string.Empty;
        private string _InSTAR = string.Empty;
        private string _Name = string.Empty;

        public int ID { get { return _ID; } set { _ID = value; } }
        public string FullName { get { return _FullName ?? string.Empty; } set { _FullName = value; } }
        public int PlaceOfRegistry { get { return _PlaceOfRegistry; } set { _PlaceOfRegistry = value; } }
        public string OGRN { get { return _OGRN ?? string.Empty; } set { _OGRN = value; } }
        public string Address { get { return _Address ?? string.Empty; } set { _Address = value; } }
        public string InSTAR { get { return _InSTAR ?? string.Empty; } set { _InSTAR = value; } }
        public string Name { get { return _Name ?? string.Empty; } set { _Name = value; } }
    }
}
