/*
 * Stores the answers of a rating questionnaire as bindable values. Integer markers are grouped by
 * experience, brokerage volume, fund volume, diversification, management-company volume, own
 * capital, staff attestats, SRO membership and general facts, and a block of decimal and integer
 * rating figures follows them. Every property works the same way: the getter returns a private
 * backing field, and the setter writes that field and then calls the inherited OnPropertyChanged
 * with the property's own name, but only when the new value differs. No property reads another, so
 * values may be set in any order, and the class derives nothing from them. Every value stays at 0
 * until it is assigned.
 */
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Рейтинг СД
    /// </summary>
    public class RatingSD : ViewModelBase
    {

        #region Стаж

        /// <summary>
        /// Свыше 15 лет (1)
        /// </summary>
        private int _IsExp15;
        /// <summary>
        /// Each property carries a DescriptionAttribute with an empty string. Anything that reads
        /// descriptions through reflection or TypeDescriptor therefore gets empty text rather than
        /// a caption; to add one, edit the attribute on the property itself.
        /// </summary>
        [Description("")]
        public int IsExp15
        {
            // The getter only returns the field. A marker that has never been set reads 0, which
            // cannot be told apart from an explicit 0 written by the caller.
            get { return _IsExp15; }
            set
            {
                // The inequality guard limits notifications to real changes. On a fresh instance,
                // IsExp15 = 0 raises nothing because the field already holds 0. IsExp15 = 1 stores
                // 1 and raises one event, and a second IsExp15 = 1 raises nothing again.
                if (_IsExp15 != value)
                {
                    _IsExp15 = value;
                    // The field is written before the event is raised, so a handler that reads
                    // IsExp15 inside the callback sees the new value. The string must match the
                    // property name exactly; if the property were renamed without updating the
                    // literal, listeners keyed on the new name would never be told of changes.
                    this.OnPropertyChanged("IsExp15");
                }
            }
        }

        /// <summary>
        /// 10-15 лет (2)
        /// </summary>
        private int _IsExp10_15;
        /// <summary>
        /// The five experience markers are independent fields. Setting IsExp10_15 to 1 does not
        /// reset IsExp15 or any other band, so if only one band should be marked, the caller has to
        /// clear the others itself.
        /// </summary>
        [Description("")]
        public int IsExp10_15
        {
            get { return _IsExp10_15; }
            set
            {
                if (_IsExp10_15 != value)
                {
                    _IsExp10_15 = value;
                    this.OnPropertyChanged("IsExp10_15");
                }
            }
        }

        /// <summary>
        /// 5-10 лет (3)
        /// </summary>
        private int _IsExp5_10;
        [Description("")]
        public int IsExp5_10
        {
            get { return _IsExp5_10; }
            set
            {
                // No range check comes before the comparison, so any int, such as 2 or -1, is
                // stored and announced exactly like 1.
                if (_IsExp5_10 != value)
                {
                    _IsExp5_10 = value;
                    this.OnPropertyChanged("IsExp5_10");
                }
            }
        }

        /// <summary>
        /// 3-5 лет (4)
        /// </summary>
        private int _IsExp3_5;
        [Description("")]
        public int IsExp3_5
        {
            get { return _IsExp3_5; }
            set
            {
                if (_IsExp3_5 != value)
                {
                    _IsExp3_5 = value;
                    this.OnPropertyChanged("IsExp3_5");
                }
            }
        }

        /// <summary>
        /// Менее 3 лет (5)
        /// </summary>
        private int _IsExp3;
        /// <summary>
        /// IsExp3 is the last experience band. A questionnaire with no band chosen leaves all five
        /// at 0, and nothing here treats that case specially.
        /// </summary>
        [Description("")]
        public int IsExp3
        {
            get { return _IsExp3; }
            set
            {
                if (_IsExp3 != value)
                {
                    _IsExp3 = value;
                    this.OnPropertyChanged("IsExp3");
                }
            }
        }
        #endregion

        #region Объем операций (брокерское обслуживание)

        /// <summary>
        /// Свыше 500 млн руб.
        /// </summary>
        private int _IsVolume500;
        /// <summary>
        /// The volume markers repeat the experience pattern with their own five fields. Nothing
        /// here ties them to the decimal Volume in the rating block, so each must be written on its
        /// own.
        /// </summary>
        [Description("")]
        public int IsVolume500
        {
            get { return _IsVolume500; }
            set
            {
                if (_IsVolume500 != value)
                {
                    // A handler that writes the same value back to IsVolume500 during this
                    // notification raises nothing further, because the guard finds the field
                    // already equal.
                    _IsVolume500 = value;
                    this.OnPropertyChanged("IsVolume500");
                }
            }
        }

        /// <summary>
        /// От 100 до 500 млн руб. (1)
        /// </summary>
        private int _IsVolume100_500;
        [Description("")]
        public int IsVolume100_500
        {
            get { return _IsVolume100_500; }
            set
            {
                // The test is a plain int comparison, so a binding that keeps writing the current
                // value costs only the check and produces no events.
                if (_IsVolume100_500 != value)
                {
                    _IsVolume100_500 = value;
                    this.OnPropertyChanged("IsVolume100_500");
                }
            }
        }

        /// <summary>
        /// От 50 до 100 млн руб. (2)
        /// </summary>
        private int _IsVolume50_100;
        [Description("")]
        public int IsVolume50_100
        {
            get { return _IsVolume50_100; }
            set
            {
                if (_IsVolume50_100 != value)
                {
                    _IsVolume50_100 = value;
                    this.OnPropertyChanged("IsVolume50_100");
                }
            }
        }

        /// <summary>
        /// От 10 до 50 млн руб. (3)
        /// </summary>
        private int _IsVolume10_50;
        [Description("")]
        public int IsVolume10_50
        {
            get { return _IsVolume10_50; }
            set
            {
                if (_IsVolume10_50 != value)
                {
                    _IsVolume10_50 = value;
                    this.OnPropertyChanged("IsVolume10_50");
                }
            }
        }

        /// <summary>
        /// Менее 10 млн руб. (4)
        /// </summary>
        private int _IsVolume10;
        [Description("")]
        public int IsVolume10
        {
            get { return _IsVolume10; }
            set
            {
                if (_IsVolume10 != value)
                {
                    _IsVolume10 = value;
                    this.OnPropertyChanged("IsVolume10");
                }
            }
        }
        #endregion

        #region Объем операций (УД)

        /// <summary>
        /// Более 300 млрд руб.
        /// </summary>
        private int _IsFond300;
        /// <summary>
        /// The fund markers are separate from the int Fond property further down. Setting IsFond300
        /// leaves Fond unchanged, and assigning Fond does not touch any IsFond marker.
        /// </summary>
        [Description("")]
        public int IsFond300
        {
            get { return _IsFond300; }
            set
            {
                if (_IsFond300 != value)
                {
                    _IsFond300 = value;
                    this.OnPropertyChanged("IsFond300");
                }
            }
        }

        /// <summary>
        /// От 100 до 300 млрд руб. (1)
        /// </summary>
        private int _IsFond100_300;
        [Description("")]
        public int IsFond100_300
        {
            get { return _IsFond100_300; }
            set
            {
                if (_IsFond100_300 != value)
                {
                    _IsFond100_300 = value;
                    this.OnPropertyChanged("IsFond100_300");
                }
            }
        }

        /// <summary>
        /// От 50 до 100 млрд руб. (2)
        /// </summary>
        private int _IsFond50_100;
        [Description("")]
        public int IsFond50_100
        {
            get { return _IsFond50_100; }
            set
            {
                if (_IsFond50_100 != value)
                {
                    _IsFond50_100 = value;
                    this.OnPropertyChanged("IsFond50_100");
                }
            }
        }

        /// <summary>
        /// От 10 до 50 млрд руб. (3)
        /// </summary>
        private int _IsFond10_50;
        [Description("")]
        public int IsFond10_50
        {
            get { return _IsFond10_50; }
            set
            {
                if (_IsFond10_50 != value)
                {
                    _IsFond10_50 = value;
                    this.OnPropertyChanged("IsFond10_50");
                }
            }
        }

        /// <summary>
        /// Менее 10 млрд руб. (4)
        /// </summary>
        private int _IsFond10;
        [Description("")]
        public int IsFond10
        {
            get { return _IsFond10; }
            set
            {
                if (_IsFond10 != value)
                {
                    _IsFond10 = value;
                    this.OnPropertyChanged("IsFond10");
                }
            }
        }
        #endregion

        #region Диверсификация под управлением

        /// <summary>
        /// АИФы (1)
        /// </summary>
        private int _IsDiversyAif;
        /// <summary>
        /// Seven diversification markers live here, while IsDiversyIp, IsDiversySk, IsDiversySro
        /// and IsDiversyGk are declared in the rating block with their fields at the end of the
        /// class. All eleven use the same setter steps, but none of them reads another.
        /// </summary>
        [Description("")]
        public int IsDiversyAif
        {
            get { return _IsDiversyAif; }
            set
            {
                if (_IsDiversyAif != value)
                {
                    _IsDiversyAif = value;
                    this.OnPropertyChanged("IsDiversyAif");
                }
            }
        }

        /// <summary>
        /// ПИФы (2)
        /// </summary>
        private int _IsDiversyPif;
        [Description("")]
        public int IsDiversyPif
        {
            get { return _IsDiversyPif; }
            set
            {
                if (_IsDiversyPif != value)
                {
                    _IsDiversyPif = value;
                    this.OnPropertyChanged("IsDiversyPif");
                }
            }
        }

        /// <summary>
        /// НПФ-Р (3)
        /// </summary>
        private int _IsDiversyNpf_r;
        [Description("")]
        public int IsDiversyNpf_r
        {
            get { return _IsDiversyNpf_r; }
            set
            {
                // IsDiversyNpf_r and IsDiversyNpf_n are stored in separate fields, so both can be
                // marked at the same time and each raises only its own name.
                if (_IsDiversyNpf_r != value)
                {
                    _IsDiversyNpf_r = value;
                    this.OnPropertyChanged("IsDiversyNpf_r");
                }
            }
        }
        /// <summary>
        /// НПФ-Н (4)
        /// </summary>
        private int _IsDiversyNpf_n;
        [Description("")]
        public int IsDiversyNpf_n
        {
            get { return _IsDiversyNpf_n; }
            set
            {
                if (_IsDiversyNpf_n != value)
                {
                    _IsDiversyNpf_n = value;
                    this.OnPropertyChanged("IsDiversyNpf_n");
                }
            }
        }

        /// <summary>
        /// ПФР (5)
        /// </summary>
        private int _IsDiversyPfr;
        [Description("")]
        public int IsDiversyPfr
        {
            get { return _IsDiversyPfr; }
            set
            {
                if (_IsDiversyPfr != value)
                {
                    _IsDiversyPfr = value;
                    this.OnPropertyChanged("IsDiversyPfr");
                }
            }
        }

        /// <summary>
        /// ВИ (6)
        /// </summary>
        private int _IsDiversyVi;
        [Description("")]
        public int IsDiversyVi
        {
            get { return _IsDiversyVi; }
            set
            {
                if (_IsDiversyVi != value)
                {
                    _IsDiversyVi = value;
                    this.OnPropertyChanged("IsDiversyVi");
                }
            }
        }

        /// <summary>
        /// ИЦБ (7)
        /// </summary>
        private int _IsDiversyIcb;
        [Description("")]
        public int IsDiversyIcb
        {
            get { return _IsDiversyIcb; }
            set
            {
                if (_IsDiversyIcb != value)
                {
                    _IsDiversyIcb = value;
                    this.OnPropertyChanged("IsDiversyIcb");
                }
            }
        }
        #endregion

        #region УК

        /// <summary>
        /// Свыше 100 млрд руб.
        /// </summary>
        private int _IsUk100;
        /// <summary>
        /// The five management-company markers are unrelated to the int Uk property in the rating
        /// block, so each side must be set on its own.
        /// </summary>
        [Description("")]
        public int IsUk100
        {
            get { return _IsUk100; }
            set
            {
                if (_IsUk100 != value)
                {
                    _IsUk100 = value;
                    this.OnPropertyChanged("IsUk100");
                }
            }
        }

        /// <summary>
        /// От 50 до 100 млрд руб. (1)
        /// </summary>
        private int _IsUk50_100;
        [Description("")]
        public int IsUk50_100
        {
            get { return _IsUk50_100; }
            set
            {
                if (_IsUk50_100 != value)
                {
                    _IsUk50_100 = value;
                    this.OnPropertyChanged("IsUk50_100");
                }
            }
        }

        /// <summary>
        /// От 30 до 50 млрд руб. (2)
        /// </summary>
        private int _IsUk30_50;
        [Description("")]
        public int IsUk30_50
        {
            get { return _IsUk30_50; }
            set
            {
                if (_IsUk30_50 != value)
                {
                    _IsUk30_50 = value;
                    this.OnPropertyChanged("IsUk30_50");
                }
            }
        }

        /// <summary>
        /// От 10 до 30 млрд руб. (3)
        /// </summary>
        private int _IsUk10_30;
        [Description("")]
        public int IsUk10_30
        {
            get { return _IsUk10_30; }
            set
            {
                if (_IsUk10_30 != value)
                {
                    _IsUk10_30 = value;
                    this.OnPropertyChanged("IsUk10_30");
                }
            }
        }

        /// <summary>
        /// Менее 10 млрд руб.(4)
        /// </summary>
        private int _IsUk10;
        [Description("")]
        public int IsUk10
        {
            get { return _IsUk10; }
            set
            {
                if (_IsUk10 != value)
                {
                    _IsUk10 = value;
                    this.OnPropertyChanged("IsUk10");
                }
            }
        }
        #endregion

        #region Соб капитал

        /// <summary>
        /// Свыше 1 млрд.руб
        /// </summary>
        private int _IsSobcap1000;
        /// <summary>
        /// The own-capital markers are ints, whereas Sobcap in the rating block is a decimal. This
        /// class has no conversion or link between them.
        /// </summary>
        [Description("")]
        public int IsSobcap1000
        {
            get { return _IsSobcap1000; }
            set
            {
                if (_IsSobcap1000 != value)
                {
                    _IsSobcap1000 = value;
                    this.OnPropertyChanged("IsSobcap1000");
                }
            }
        }

        /// <summary>
        /// От 500 до 1000 млн руб. (1)
        /// </summary>
        private int _IsSobcap500_1000;
        [Description("")]
        public int IsSobcap500_1000
        {
            get { return _IsSobcap500_1000; }
            set
            {
                if (_IsSobcap500_1000 != value)
                {
                    _IsSobcap500_1000 = value;
                    this.OnPropertyChanged("IsSobcap500_1000");
                }
            }
        }

        /// <summary>
        /// От 300 до 500 млн руб. (2)
        /// </summary>
        private int _IsSobcap300_500;
        [Description("")]
        public int IsSobcap300_500
        {
            get { return _IsSobcap300_500; }
            set
            {
                if (_IsSobcap300_500 != value)
                {
                    _IsSobcap300_500 = value;
                    this.OnPropertyChanged("IsSobcap300_500");
                }
            }
        }

        /// <summary>
        /// От 100 до 300 млн руб. (3)
        /// </summary>
        private int _IsSobcap100_300;
        [Description("")]
        public int IsSobcap100_300
        {
            get { return _IsSobcap100_300; }
            set
            {
                if (_IsSobcap100_300 != value)
                {
                    _IsSobcap100_300 = value;
                    this.OnPropertyChanged("IsSobcap100_300");
                }
            }
        }

        /// <summary>
        /// Менее 100 млн руб. (4)
        /// </summary>
        private int _IsSobcap100;
        [Description("")]
        public int IsSobcap100
        {
            get { return _IsSobcap100; }
            set
            {
                if (_IsSobcap100 != value)
                {
                    _IsSobcap100 = value;
                    this.OnPropertyChanged("IsSobcap100");
                }
            }
        }
        #endregion

        #region Аттестаты

        /// <summary>
        /// Свыше 30 (1)
        /// </summary>
        private int _IsPersonAttestat30;
        /// <summary>
        /// The five attestat bands follow the same independent-marker rule as the experience bands.
        /// They are also separate from PersonRisk, PersonPodFt and PersonShare, which are written
        /// on their own.
        /// </summary>
        [Description("")]
        public int IsPersonAttestat30
        {
            get { return _IsPersonAttestat30; }
            set
            {
                if (_IsPersonAttestat30 != value)
                {
                    _IsPersonAttestat30 = value;
                    this.OnPropertyChanged("IsPersonAttestat30");
                }
            }
        }

        /// <summary>
        /// 20-30 (2)
        /// </summary>
        private int _IsPersonAttestat20_30;
        [Description("")]
        public int IsPersonAttestat20_30
        {
            get { return _IsPersonAttestat20_30; }
            set
            {
                if (_IsPersonAttestat20_30 != value)
                {
                    _IsPersonAttestat20_30 = value;
                    this.OnPropertyChanged("IsPersonAttestat20_30");
                }
            }
        }

        /// <summary>
        /// 10-20 (3)
        /// </summary>
        private int _IsPersonAttestat10_20;
        [Description("")]
        public int IsPersonAttestat10_20
        {
            get { return _IsPersonAttestat10_20; }
            set
            {
                if (_IsPersonAttestat10_20 != value)
                {
                    _IsPersonAttestat10_20 = value;
                    this.OnPropertyChanged("IsPersonAttestat10_20");
                }
            }
        }

        /// <summary>
        /// 5-10 (4)
        /// </summary>
        private int _IsPersonAttestat5_10;
        [Description("")]
        public int IsPersonAttestat5_10
        {
            get { return _IsPersonAttestat5_10; }
            set
            {
                if (_IsPersonAttestat5_10 != value)
                {
                    _IsPersonAttestat5_10 = value;
                    this.OnPropertyChanged("IsPersonAttestat5_10");
                }
            }
        }

        /// <summary>
        /// Менее 5 (5)
        /// </summary>
        private int _IsPersonAttestat5;
        [Description("")]
        public int IsPersonAttestat5
        {
            get { return _IsPersonAttestat5; }
            set
            {
                if (_IsPersonAttestat5 != value)
                {
                    _IsPersonAttestat5 = value;
                    this.OnPropertyChanged("IsPersonAttestat5");
                }
            }
        }
        #endregion

        #region Членство в НСРО
        /// <summary>
        /// НАУФОР (1)
        /// </summary>
        private int _IsMemberSroProfile;
        /// <summary>
        /// The three SRO membership markers are not exclusive in code. IsMemberSroProfile and
        /// IsNotMemberSro can both hold 1 at once, so keeping them consistent is up to the caller.
        /// </summary>
        [Description("")]
        public int IsMemberSroProfile
        {
            get { return _IsMemberSroProfile; }
            set
            {
                if (_IsMemberSroProfile != value)
                {
                    _IsMemberSroProfile = value;
                    this.OnPropertyChanged("IsMemberSroProfile");
                }
            }
        }

        /// <summary>
        /// Членство в другой СРО (2)
        /// </summary>
        private int _IsMemberSroOther;
        [Description("")]
        public int IsMemberSroOther
        {
            get { return _IsMemberSroOther; }
            set
            {
                if (_IsMemberSroOther != value)
                {
                    _IsMemberSroOther = value;
                    this.OnPropertyChanged("IsMemberSroOther");
                }
            }
        }

        /// <summary>
        /// Не является членом СРО
        /// </summary>
        private int _IsNotMemberSro;
        [Description("")]
        public int IsNotMemberSro
        {
            get { return _IsNotMemberSro; }
            set
            {
                if (_IsNotMemberSro != value)
                {
                    _IsNotMemberSro = value;
                    this.OnPropertyChanged("IsNotMemberSro");
                }
            }
        }
        #endregion

        #region Общие сведения
        /// <summary>
        /// Только СД (2)
        /// </summary>
        private int _IsOnlySD;
        /// <summary>
        /// IsOnlySD, IsSDDepo and IsSDBank are three separate ints. Setting one leaves the other
        /// two as they were.
        /// </summary>
        [Description("")]
        public int IsOnlySD
        {
            get { return _IsOnlySD; }
            set
            {
                if (_IsOnlySD != value)
                {
                    _IsOnlySD = value;
                    this.OnPropertyChanged("IsOnlySD");
                }
            }
        }

        /// <summary>
        /// СД входит в ДУ (1)
        /// </summary>
        private int _IsSDDepo;
        [Description("")]
        public int IsSDDepo
        {
            get { return _IsSDDepo; }
            set
            {
                if (_IsSDDepo != value)
                {
                    _IsSDDepo = value;
                    this.OnPropertyChanged("IsSDDepo");
                }
            }
        }

        /// <summary>
        /// Входит в группу, СД учет 52202 (3)
        /// </summary>
        private int _IsSDBank;
        [Description("")]
        public int IsSDBank
        {
            get { return _IsSDBank; }
            set
            {
                if (_IsSDBank != value)
                {
                    _IsSDBank = value;
                    this.OnPropertyChanged("IsSDBank");
                }
            }
        }

        /// <summary>
        /// Есть договор страхования (1)
        /// </summary>
        private int _IsInsurPact;
        /// <summary>
        /// The three insurance markers, IsInsurPact, IsInsurPactTrust and IsInsurPactVALDETO, are
        /// independent. Marking the partner contract does not set the general contract marker.
        /// </summary>
        [Description("")]
        public int IsInsurPact
        {
            get { return _IsInsurPact; }
            set
            {
                if (_IsInsurPact != value)
                {
                    _IsInsurPact = value;
                    this.OnPropertyChanged("IsInsurPact");
                }
            }
        }

        /// <summary>
        /// Есть договор страхования с ГСТ
        /// </summary>
        private int _IsInsurPactTrust;
        [Description("")]
        public int IsInsurPactTrust
        {
            get { return _IsInsurPactTrust; }
            set
            {
                if (_IsInsurPactTrust != value)
                {
                    _IsInsurPactTrust = value;
                    this.OnPropertyChanged("IsInsurPactTrust");
                }
            }
        }

        /// <summary>
        /// Есть партнёрский договор страхования
        /// </summary>
        private int _IsInsurPactVALDETO;
        [Description("")]
        public int IsInsurPactVALDETO
        {
            get { return _IsInsurPactVALDETO; }
            set
            {
                if (_IsInsurPactVALDETO != value)
                {
                    _IsInsurPactVALDETO = value;
                    this.OnPropertyChanged("IsInsurPactVALDETO");
                }
            }
        }

        /// <summary>
        /// Программное обеспечение системы автоматизации есть в реестре сертифицированного ПО (1)
        /// </summary>
        private int _IsCertSoft;
        /// <summary>
        /// IsCertSoft is separate from the IsCert properties in the rating block, and marking it
        /// changes none of them.
        /// </summary>
        [Description("")]
        public int IsCertSoft
        {
            get { return _IsCertSoft; }
            set
            {
                if (_IsCertSoft != value)
                {
                    _IsCertSoft = value;
                    this.OnPropertyChanged("IsCertSoft");
                }
            }
        }

        /// <summary>
        /// Есть договор на обработку информации по стандарту FIX
        /// </summary>
        private int _IsStandartVALDETO;
        /// <summary>
        /// IsStandartVALDETO, IsEdoVALDETO and IsPsedVALDETO are three independent contract
        /// markers, and each raises only its own name when changed.
        /// </summary>
        [Description("")]
        public int IsStandartVALDETO
        {
            get { return _IsStandartVALDETO; }
            set
            {
                if (_IsStandartVALDETO != value)
                {
                    _IsStandartVALDETO = value;
                    this.OnPropertyChanged("IsStandartVALDETO");
                }
            }
        }

        /// <summary>
        /// Есть договор на обработку информации по ЭДО
        /// </summary>
        private int _IsEdoVALDETO;
        [Description("")]
        public int IsEdoVALDETO
        {
            get { return _IsEdoVALDETO; }
            set
            {
                if (_IsEdoVALDETO != value)
                {
                    _IsEdoVALDETO = value;
                    this.OnPropertyChanged("IsEdoVALDETO");
                }
            }
        }

        /// <summary>
        /// Есть договор на обработку информации по ПСЭД
        /// </summary>
        private int _IsPsedVALDETO;
        [Description("")]
        public int IsPsedVALDETO
        {
            get { return _IsPsedVALDETO; }
            set
            {
                if (_IsPsedVALDETO != value)
                {
                    _IsPsedVALDETO = value;
                    this.OnPropertyChanged("IsPsedVALDETO");
                }
            }
        }
        #endregion

        #region Рейтинг
        /// <summary>
        /// Отношение котировочного перечня ПАО «Московская биржа» к НК «РД» должно быть не менее 10
        /// </summary>
        [Description("")]
        public decimal RatioKP
        {
            // RatioKP returns _RatioKP, which is declared at the end of the class and starts at 0.
            // The setter does not enforce the minimum of 10 named in the summary, so any decimal,
            // including 0 or a negative value, is stored and announced.
            get { return _RatioKP; }
            set
            {
                // Decimal equality ignores scale, so changing RatioKP from 10m to 10.00m counts as
                // no change. The field keeps 10m and no event is raised, which matters wherever
                // the exact text of the value is shown.
                if (_RatioKP != value)
                {
                    _RatioKP = value;
                    this.OnPropertyChanged("RatioKP");
                }
            }
        }

        [Description("")]
        public decimal RatioKOR
        {
            // RatioKOR has no summary but works exactly like RatioKP, with its own field _RatioKOR
            // and its own notification name.
            get { return _RatioKOR; }
            set
            {
                if (_RatioKOR != value)
                {
                    _RatioKOR = value;
                    this.OnPropertyChanged("RatioKOR");
                }
            }
        }

        /// <summary>
        /// Лицензирование Специализированного депозитария и/или Депозитария
        /// </summary>
        [Description("")]
        public decimal Exp
        {
            // Exp is a decimal while the IsExp markers above are ints. The class never derives Exp
            // from them, so both must be written separately.
            get { return _Exp; }
            set
            {
                if (_Exp != value)
                {
                    _Exp = value;
                    this.OnPropertyChanged("Exp");
                }
            }
        }

        [Description("")]
        public decimal Volume
        {
            // Volume stores whatever decimal the caller supplies and is not computed from the
            // IsVolume markers.
            get { return _Volume; }
            set
            {
                if (_Volume != value)
                {
                    _Volume = value;
                    this.OnPropertyChanged("Volume");
                }
            }
        }

        [Description("")]
        public int Fond
        {
            // Fond and the other rating ints keep their fields at the end of the class. That
            // placement does not affect behaviour, because fields are initialised before any
            // property of the instance can be used.
            get { return _Fond; }
            set
            {
                if (_Fond != value)
                {
                    _Fond = value;
                    this.OnPropertyChanged("Fond");
                }
            }
        }

        [Description("")]
        public int Portfolio
        {
            // Portfolio has no summary on either the property or its field. Like the other ints,
            // it accepts any value and raises "Portfolio" only on a change.
            get { return _Portfolio; }
            set
            {
                if (_Portfolio != value)
                {
                    _Portfolio = value;
                    this.OnPropertyChanged("Portfolio");
                }
            }
        }

        [Description("")]
        public int IsDiversyIp
        {
            get { return _IsDiversyIp; }
            set
            {
                if (_IsDiversyIp != value)
                {
                    _IsDiversyIp = value;
                    this.OnPropertyChanged("IsDiversyIp");
                }
            }
        }

        [Description("")]
        public int IsDiversySk
        {
            get { return _IsDiversySk; }
            set
            {
                if (_IsDiversySk != value)
                {
                    _IsDiversySk = value;
                    this.OnPropertyChanged("IsDiversySk");
                }
            }
        }

       [Description("")]
       public int IsDiversySro
       {
           get { return _IsDiversySro; }
           set
           {
               if (_IsDiversySro != value)
               {
                   _IsDiversySro = value;
                   this.OnPropertyChanged("IsDiversySro");
               }
           }
       }

       [Description("")]
       public int IsDiversyGk
       {
           get { return _IsDiversyGk; }
           set
           {
               if (_IsDiversyGk != value)
               {
                   _IsDiversyGk = value;
                   this.OnPropertyChanged("IsDiversyGk");
               }
           }
       }

       [Description("")]
       public int Uk
       {
           get { return _Uk; }
           set
           {
               if (_Uk != value)
               {
                   _Uk = value;
                   this.OnPropertyChanged("Uk");
               }
           }
       }

       [Description("")]
       public decimal Sobcap
       {
           // Sobcap is a decimal, so the scale rule applies here too: moving from 1000m to 1000.0m
           // raises no event and keeps the earlier representation.
           get { return _Sobcap; }
           set
           {
               if (_Sobcap != value)
               {
                   _Sobcap = value;
                   this.OnPropertyChanged("Sobcap");
               }
           }
       }

       [Description("")]
       public int PersonRisk
       {
           // PersonRisk, PersonPodFt and PersonShare are independent ints. Their summaries sit on
           // the backing fields at the end of the class rather than on the properties.
           get { return _PersonRisk; }
           set
           {
               if (_PersonRisk != value)
               {
                   _PersonRisk = value;
                   this.OnPropertyChanged("PersonRisk");
               }
           }
       }

       [Description("")]
       public int PersonPodFt
       {
           get { return _PersonPodFt; }
           set
           {
               if (_PersonPodFt != value)
               {
                   _PersonPodFt = value;
                   this.OnPropertyChanged("PersonPodFt");
               }
           }
       }

       [Description("")]
       public int PersonShare
       {
           get { return _PersonShare; }
           set
           {
               if (_PersonShare != value)
               {
                   _PersonShare = value;
                   this.OnPropertyChanged("PersonShare");
               }
           }
       }

       [Description("")]
       public int IsCertStandart
       {
           // The six rating-block certificate properties, from IsCertStandart to IsCertIso, are
           // independent markers; marking one does not set or clear another.
           get { return _IsCertStandart; }
           set
           {
               if (_IsCertStandart != value)
               {
                   _IsCertStandart = value;
                   this.OnPropertyChanged("IsCertStandart");
               }
           }
       }

       [Description("")]
       public int IsCertPodft
       {
           get { return _IsCertPodft; }
           set
           {
               if (_IsCertPodft != value)
               {
                   _IsCertPodft = value;
                   this.OnPropertyChanged("IsCertPodft");
               }
           }
       }

       [Description("")]
       public int IsCertRisk
       {
           get { return _IsCertRisk; }
           set
           {
               if (_IsCertRisk != value)
               {
                   _IsCertRisk = value;
                   this.OnPropertyChanged("IsCertRisk");
               }
           }
       }

       [Description("")]
       public int IsCertDual
       {
           get { return _IsCertDual; }
           set
           {
               if (_IsCertDual != value)
               {
                   _IsCertDual = value;
                   this.OnPropertyChanged("IsCertDual");
               }
           }
       }

       [Description("")]
       public int IsCertInfo
       {
           get { return _IsCertInfo; }
           set
           {
               if (_IsCertInfo != value)
               {
                   _IsCertInfo = value;
                   this.OnPropertyChanged("IsCertInfo");
               }
           }
       }

       [Description("")]
       public int IsCertIso
       {
           get { return _IsCertIso; }
           set
           {
               if (_IsCertIso != value)
               {
                   _IsCertIso = value;
                   this.OnPropertyChanged("IsCertIso");
               }
           }
       }

        /// <summary>
        /// Отношение котировочного перечня ПАО «Московская биржа» к НК «РД» должно быть не менее 10
        /// </summary>
        private decimal _RatioKP;

        /// <summary>
        /// The backing fields of the rating block are gathered here, after the properties that use
        /// them. Each is read and written only by its own property, so a direct write to a field
        /// from inside the class would skip the notification.
        /// </summary>
        private decimal _RatioKOR;

        /// <summary>
        /// Более 15 лет
        /// </summary>
        private decimal _Exp;
        /// <summary>
        /// Более 1 млрд. руб.
        /// </summary>
        private decimal _Volume;

        /// <summary>
        /// Фонд
        /// </summary>
        private int _Fond;

        /// <summary>
        /// Fields without summaries, such as _Portfolio and the four diversification fields below
        /// it, start at 0 like the rest.
        /// </summary>
        private int _Portfolio;

        private int _IsDiversyIp;

        private int _IsDiversySk;

        private int _IsDiversySro;

        private int _IsDiversyGk;

        /// <summary>
        /// УК
        /// </summary>
        private int _Uk;

        /// <summary>
        /// Собственный капитал > 1 млрд
        /// </summary>
        private decimal _Sobcap;

        /// <summary>
        /// Сертификат риск профиля
        /// </summary>
        private int _PersonRisk;

        /// <summary>
        /// Сертификат ПОД/ФТ
        /// </summary>
        private int _PersonPodFt;

        /// <summary>
        /// Сертификат специалиста по доле ПК
        /// </summary>
        private int _PersonShare;

        /// <summary>
        /// Программное обеспечение системы автоматизации в стандарте FIX в виде Аттестата (1)
        /// </summary>
        private int _IsCertStandart;

        /// <summary>
        /// Есть действующий сертификат ПО, на автоматизацию внутреннего контроля, направленного на выявление сделок с ФИ, деятельность которых связана с легализацией (отмыванием) доходов, полученных преступным путем, или финансированием терроризма (2)
        /// </summary>
        private int _IsCertPodft;

        /// <summary>
        /// Программное обеспечение системы управления рисками в стандарте FIX в виде Аттестата (3)
        /// </summary>
        private int _IsCertRisk;
        /// <summary>
        /// Есть действующий сертификат ПО, на автоматизацию внутреннего контроля, направленного на полноту и своевременность подготовки сообщений, отчетов (4)
        /// </summary>
        private int _IsCertDual;

        /// <summary>
        /// ПО системы дополнительной информации в стандарте FIX в виде Аттестата (5)
        /// </summary>
        private int _IsCertInfo;

        /// <summary>
        /// Сертификат соответствия системы менеджмента качества ПК требованиям ISO
        /// </summary>
        private int _IsCertIso;
        #endregion
    }
}
