using System.ComponentModel;
using Valdeto.Anketa.Common;


namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Показатели расчета рейтинга расчетных депозитариев
    /// </summary>
	public class RatingDepo : ViewModelBase
	{
        /// <summary>
        /// Counts are decimals though they hold whole items; the "not less than 0" rule in the
        /// summary is not enforced by the setter.
        /// </summary>
        private decimal _numValueCB;
        /// <summary>
        /// (Не может быть меньше 0) Количество обслуживаемых выпусков ценных
        /// бумаг, не являющихся эмиссионными ценными бумагами РФ, - (шт.)
        /// </summary>   
        [Description("")]
        public decimal numValueCB
        {
            get { return _numValueCB; }
            set
            {
                if(_numValueCB!=value)
                {
                    _numValueCB=value;
                    OnPropertyChanged("numValueCB");
                }
            }
        }

        private decimal _numIssueCB;
        /// <summary>
        /// (Не может быть меньше 0) Количество обслуживаемых эмиссионных ценных бумаг РФ - (шт.)
        /// </summary>
        [Description("")]
        public decimal numIssueCB
        {
            get { return _numIssueCB; }
            set
            {
                if(_numIssueCB!=value)
                {
                    _numIssueCB=value;
                    OnPropertyChanged("numIssueCB");
                }
            }
        }

        /// <summary>
        /// Percentage share by value, so meaningful values lie from 0 to 100; the setter accepts
        /// any decimal.
        /// </summary>
        private decimal _partValueCB;
        /// <summary>
        /// (Не может быть меньше 0) Доля выпусков ценных бумаг, не являющихся эмиссионными ценными бумагами РФ, обслуживаемых в соответствии
        /// с требованиями, установленными для хранения ценных бумаг без возможности прекращения такого хранения по инициативе эмитента ценных бумаг,
        /// или без возможности зачисления ценных бумаг на счета, иные чем кастодиальные, открытые в кредитной организации, -
        /// (стоимостная оценка в процентах в отношении ценных бумаг, не являющихся эмиссионными ценными бумагами РФ)
        /// </summary>
        [Description("")]
        public decimal partValueCB
        {
            get { return _partValueCB; }
            set
            {
                if(_partValueCB!=value)
                {
                    _partValueCB=value;
                    OnPropertyChanged("partValueCB");
                }
            }
        }

        /// <summary>
        /// Headcount, held as an int unlike the other counts here.
        /// </summary>
        private int _numPerson;
        /// <summary>
        /// (Не может быть меньше 0) Количество лиц, работающих в штаб-квартире, включенных в список высшего руководства
        /// депозитария для реализации концепции адекватного управления рисками, в том числе высшим руководством головной
        /// организации, подчиненным им работников, а также лиц, подконтрольных и подконтрольных лицам организации, утвержденных
        /// советом директоров (наблюдательным советом) или уполномоченным органом управления – (чел.)
        /// </summary>
        [Description("")]
        public int numPerson
        {
            get { return _numPerson; }
            set
            {
                if(_numPerson!=value)
                {
                    _numPerson=value;
                    OnPropertyChanged("numPerson");
                }
            }
        }

        /// <summary>
        /// Despite the name, this is a percentage of the headcount in numPerson; for example 8
        /// certified out of 10 people gives 80.
        /// </summary>
        private decimal _numPersonAttestat;
        /// <summary>
        /// (Не может быть меньше 0) Количество аттестованных лиц, работающих в штаб-квартире, включенных в список высшего руководства
        /// депозитария для реализации концепции адекватного управления рисками, в том числе высшим руководством головной организации,
        /// подчиненным им работников, а также лиц, подконтрольных и подконтрольных лицам организации, утвержденных советом директоров
        /// (наблюдательным советом) или уполномоченным органом управления – (стоимостная оценка в процентах в отношении лиц, работающих
        /// в штаб-квартире, включенных в список высшего руководства для реализации концепции адекватного управления рисками)
        /// </summary>
        [Description("")]
        public decimal numPersonAttestat
        {
            get { return _numPersonAttestat; }
            set
            {
                if(_numPersonAttestat!=value)
                {
                    _numPersonAttestat=value;
                    OnPropertyChanged("numPersonAttestat");
                }
            }
        }

        /// <summary>
        /// Holds a grade code rather than a percentage: 1 for full staffing, 2 for 90-99%, 3 for
        /// 86-89%.
        /// </summary>
        private decimal _numPersonQual;
        /// <summary>
        /// (Не может быть меньше 0) Укоплектованность квалифицированными специалистами (имеется 100% укомплектованность (1), 90-99% (2) и 86-89% (3)), штаб-квартиры,
        /// включенного в список высшего руководства для реализации концепции адекватного управления рисками, в том числе высшим руководством головной организации,
        /// подчиненным им работников, а также лиц, подконтрольных и подконтрольных лицам организации, утвержденных советом директоров (наблюдательным советом) или уполномоченным органом управления
        /// </summary>
        [Description("")]
        public decimal numPersonQual
        {
            get { return _numPersonQual; }
            set
            {
                if(_numPersonQual!=value)
                {
                    _numPersonQual=value;
                    OnPropertyChanged("numPersonQual");
                }
            }
        }

        /// <summary>
        /// The rating flags are ints; the rule that 0 is allowed only when no other criterion is
        /// filled is not checked in this class.
        /// </summary>
        private int _IsSroMember;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Член саморегулируемой организации, указанной на веб-сайте Росфинмониторинга
        /// </summary>
        [Description("")]
        public int IsSroMember
        {
            get { return _IsSroMember; }
            set
            {
                if (_IsSroMember != value)
                {
                    _IsSroMember = value;
                    OnPropertyChanged("IsSroMember");
                }
            }
        }

        /// <summary>
        /// The exceptions named for this flag, IsNotDocumCB and IsNewDepo, are not enforced here.
        /// </summary>
        private int _IsStandart;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий (исключения IsNotDocumCB и IsNewDepo))
        /// Выполняются одновременно все следующие условия: имеется в наличии утвержденный порядок проведения проверки деятельности
        /// расчетных депозитариев, лицензия 26/028, критериям бесперебойного функционирования +использования информационных систем…
        /// </summary>
        [Description("")]
        public int IsStandart
        {
            get { return _IsStandart; }
            set
            {
                if (_IsStandart != value)
                {
                    _IsStandart = value;
                    OnPropertyChanged("IsStandart");
                }
            }
        }

        private int _IsOnlyDepo;
        /// <summary>
        /// Один расчетный депозитарий
        /// </summary>
        [Description("")]
        public int IsOnlyDepo
        {
            get { return _IsOnlyDepo; }
            set
            {
                if (_IsOnlyDepo != value)
                {
                    _IsOnlyDepo = value;
                    OnPropertyChanged("IsOnlyDepo");
                }
            }
        }

        private int _IsReduceRiskVALDETO;
        /// <summary>
        /// В случае выявления операций проверяем: депозитарий принимает систематические и единовременные меры в отношении путем информационного взаимодействия в рамках внутреннего контроля.
        /// Если депозитарий идентифицировал работников, деятельность которых связана с возможностью использовать указанные операции для совершения сделок на фондовом рынке, и если такие работники
        /// указаны как лица, имеющие доступ к инсайдерской информации, в соответствующем перечне, составленном организацией или включающим ее работников, или если депозитарий предпринимает иные меры,
        /// по результативности равноценные указанным мерам, то данный показатель можно присвоить
        /// </summary>
        [Description("")]
        public int IsReduceRiskVALDETO
        {
            get { return _IsReduceRiskVALDETO; }
            set
            {
                if (_IsReduceRiskVALDETO != value)
                {
                    _IsReduceRiskVALDETO = value;
                    OnPropertyChanged("IsReduceRiskVALDETO");
                }
            }
        }

        private int _IsInsurDepo;
        /// <summary>
        /// Страховой полис(страхование своей деятельности)
        /// </summary>
        [Description("")]
        public int IsInsurDepo
        {
            get { return _IsInsurDepo; }
            set
            {
                if (_IsInsurDepo != value)
                {
                    _IsInsurDepo = value;
                    OnPropertyChanged("IsInsurDepo");
                }
            }
        }

        
        private int _IsInsurVALDETO;
        /// <summary>
        /// Страховой полис(страхование деятельности по ведению реестра и депозитарной деятельности)
        /// </summary>
        [Description("")]
        public int IsInsurVALDETO
        {
            get { return _IsInsurVALDETO; }
            set
            {
                if (_IsInsurVALDETO != value)
                {
                    _IsInsurVALDETO = value;
                    OnPropertyChanged("IsInsurVALDETO");
                }
            }
        }
        
        /// <summary>
        /// The summary lists 0.25 as a score, but the field is an int, so a fractional score cannot
        /// be stored in it.
        /// </summary>
        private int _IsInsur100;
        /// <summary>
        /// Страховой полис страхование своей деятельности и деятельности по ведению реестра(0–если страховая сумма ниже 25 миллионов рублей; 0,25 -от 25 до 100 миллионов; 1-100 миллионов и выше)
        /// </summary>
        [Description("")]
        public int IsInsur100
        {
            get { return _IsInsur100; }
            set
            {
                if (_IsInsur100 != value)
                {
                    _IsInsur100 = value;
                    OnPropertyChanged("IsInsur100");
                }
            }
        }

        /// <summary>
        /// Same scoring scale as IsInsur100, with the same int limit on 0.25.
        /// </summary>
        private int _IsInsur25_100;
        /// <summary>
        /// Страховой полис страхование своей деятельности (0–если страховая сумма ниже 25 миллионов рублей; 0,25 -от 25 до 100 миллионов; 1-100 миллионов и выше)?
        /// </summary>
        [Description("")]
        public int IsInsur25_100
        {
            get { return _IsInsur25_100; }
            set
            {
                if (_IsInsur25_100 != value)
                {
                    _IsInsur25_100 = value;
                    OnPropertyChanged("IsInsur25_100");
                }
            }
        }

        /// <summary>
        /// Third scale of the same kind, for depository activity alone; also unable to hold 0.25.
        /// </summary>
        private int _IsInsur25;
        /// <summary>
        /// Страховой полис страхование депозитарной  деятельности(0–если страховая сумма ниже 25 миллионов рублей; 0,25 -от 25 до 100 миллионов; 1-100 миллионов и выше)?
        /// </summary>
        [Description("")]
        public int IsInsur25
        {
            get { return _IsInsur25; }
            set
            {
                if (_IsInsur25 != value)
                {
                    _IsInsur25 = value;
                    OnPropertyChanged("IsInsur25");
                }
            }
        }
        
        /// <summary>
        /// Each IsReduceRisk flag is independent; nothing here derives one from another.
        /// </summary>
        private int _IsReduceRisk;
        /// <summary>
        /// Имеется в наличии процедура применения к кандидатам на должность единоличного исполнительного органа и его заместителю миноритарных акционеров общества и
        /// специалистов, работающих в сфере рынка ценных бумаг
        /// </summary>
        [Description("")]
        public int IsReduceRisk
        {
            get { return _IsReduceRisk; }
            set
            {
                if (_IsReduceRisk != value)
                {
                    _IsReduceRisk = value;
                    OnPropertyChanged("IsReduceRisk");
                }
            }
        }

        private int _IsReduceRiskPerson;
        /// <summary>
        /// Имеется ли в наличии процедура применения к кандидатам на должность членов совета директоров (наблюдательного совета) общества и К миноритарных акционеров общества и
        /// специалистов, работающих в сфере рынка ценных бумаг, с условием, что участие данного показателя ограничено должностным лицом или должностными лицами, в зоне компетенции которого или которых
        /// входит область, связанная с соблюдением требований в сфере рынка ценных бумаг.
        /// </summary>
        [Description("")]
        public int IsReduceRiskPerson
        {
            get { return _IsReduceRiskPerson; }
            set
            {
                if (_IsReduceRiskPerson != value)
                {
                    _IsReduceRiskPerson = value;
                    OnPropertyChanged("IsReduceRiskPerson");
                }
            }
        }

        private int _IsReduceRiskProcedure;
        /// <summary>
        /// Имеется в наличии документированная процедура, в том числе определяющая порядок осуществления указанными лицами функций внутреннего аудита, предусматривающая условие, что участники внутреннего
        /// аудита должны быть члены ревизионной комиссии депозитария или иметь в своем составе лиц, имеющих специальные знания на уровне квалификации, необходимой для осуществления функций внутреннего аудита,
        /// (специальные знания подтверждаются документами о страховании ответственности перед третьими лицами (страхование ошибок и упущений при оказании профессиональных услуг ("Errors and Omissions
        /// Insurance"), документами о прохождении обучения или наличии аттестата). В случае организации доступа таких лиц к информации, раскрытие которой возможно только с согласия клиентов, указанные лица
        /// подписали соответствующие письменные обязательства о неразглашении конфиденциальной информации, составляющей профессиональную тайну на рынке ценных бумаг
        /// </summary>
        [Description("")]
        public int IsReduceRiskProcedure
        {
            get { return _IsReduceRiskProcedure; }
            set
            {
                if (_IsReduceRiskProcedure != value)
                {
                    _IsReduceRiskProcedure = value;
                    OnPropertyChanged("IsReduceRiskProcedure");
                }
            }
        }

        private int _IsReduceRiskMonitor;
        /// <summary>
        /// Проводится ли мониторинг, в том числе в целях выявления конфликта интересов
        /// </summary>
        [Description("")]
        public int IsReduceRiskMonitor
        {
            get { return _IsReduceRiskMonitor; }
            set
            {
                if (_IsReduceRiskMonitor != value)
                {
                    _IsReduceRiskMonitor = value;
                    OnPropertyChanged("IsReduceRiskMonitor");
                }
            }
        }

        private int _IsReduceRiskComitet;
        /// <summary>
        /// Проводится ли мониторинг комитетом по аудиту?
        /// </summary>
        [Description("")]
        public int IsReduceRiskComitet
        {
            get { return _IsReduceRiskComitet; }
            set
            {
                if (_IsReduceRiskComitet != value)
                {
                    _IsReduceRiskComitet = value;
                    OnPropertyChanged("IsReduceRiskComitet");
                }
            }
        }

        private int _IsNotDocumCB;
        /// <summary>
        /// Существует в наличии документированная процедура, предусматривающая условие отсутствия заполнения документов при совершении сделок с ценными бумагами
        /// </summary>
        [Description("")]
        public int IsNotDocumCB
        {
            get { return _IsNotDocumCB; }
            set
            {
                if (_IsNotDocumCB != value)
                {
                    _IsNotDocumCB = value;
                    OnPropertyChanged("IsNotDocumCB");
                }
            }
        }

        private int _IsDocumInsur;
        /// <summary>
        /// Применяются ли стандартные формы при осуществлении страховой деятельности
        /// </summary>
        [Description("")]
        public int IsDocumInsur
        {
            get { return _IsDocumInsur; }
            set
            {
                if (_IsDocumInsur != value)
                {
                    _IsDocumInsur = value;
                    OnPropertyChanged("IsDocumInsur");
                }
            }
        }

        /// <summary>
        /// Covers three or more standard electronic document types; IsCertSoftSingle covers one,
        /// and both can be set at once since neither setter checks the other.
        /// </summary>
        private int _IsCertSoft;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) 1-имеется в наличии сертификат системы электронного документооборота оператора системы электронного документооборота в
        /// отношении одновременно не менее чем трех рекомендуемых типовых электронных документов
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
                    OnPropertyChanged("IsCertSoft");
                }
            }
        }

        private int _IsCertSoftSingle;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Имеется в наличии сертификат системы электронного документооборота оператора системы электронного документооборота в отношении
        /// одного рекомендуемого типового электронного документа
        /// </summary>
        [Description("")]
        public int IsCertSoftSingle
        {
            get { return _IsCertSoftSingle; }
            set
            {
                if (_IsCertSoftSingle != value)
                {
                    _IsCertSoftSingle = value;
                    OnPropertyChanged("IsCertSoftSingle");
                }
            }
        }

        private int _IsEdoReg;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Имеется в наличии исчерпывающий перечень видов документов, направление и получение
        /// которых возможно в порядке электронного документооборота, для чего предусмотрена процедура использования электронной подписи такими участников
        /// </summary>
        [Description("")]
        public int IsEdoReg
        {
            get { return _IsEdoReg; }
            set
            {
                if (_IsEdoReg != value)
                {
                    _IsEdoReg = value;
                    OnPropertyChanged("IsEdoReg");
                }
            }
        }

        private int _IsEdoCd;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Документированная процедура,
        /// предусматривающая исчерпывающий перечень видов документов, направление и получение которых возможно в порядке
        /// электронного документооборота, в том числе с иностранными центральными депозитариями, - для чего предусмотрена процедура
        /// использования электронной подписи такими участниками или усиленные квалифицированные электронные подписи иностранных
        /// центральных депозитариев по правилам иностранной юрисдикции
        /// </summary>
        [Description("")]
        public int IsEdoCd
        {
            get { return _IsEdoCd; }
            set
            {
                if (_IsEdoCd != value)
                {
                    _IsEdoCd = value;
                    OnPropertyChanged("IsEdoCd");
                }
            }
        }

        /// <summary>
        /// The two-conclusions-or-one requirement is only described; the flag stores whatever int
        /// is given.
        /// </summary>
        private int _IsCertEdo;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Имеются в наличии заключения
        /// о соответствии информационной системы обработки информации оператора электронного документооборота либо документированной
        /// процедуре, регламентирующей правила обработки и использования информации, в отношении комплексов программных и технических
        /// средств обработки и хранения на бумажном носителе документов, передаваемых по внутренней сети с использованием стандартизованных
        /// протоколов компьютерного взаимодействия, - исходя из состава документов. Минимум требуется два заключения или одно заключение
        /// </summary>
        [Description("")]
        public int IsCertEdo
        {
            get { return _IsCertEdo; }
            set
            {
                if (_IsCertEdo != value)
                {
                    _IsCertEdo = value;
                    OnPropertyChanged("IsCertEdo");
                }
            }
        }
        
        private int _IsPersonCd;
        /// <summary>
        /// (0 может заполняться, только если не заполняется ни один другой критерий) Лица, работающие в штаб-квартире,
        /// включенные в список высшего руководства депозитария для реализации концепции адекватного управления рисками,
        /// в том числе высшим руководством головной организации, подчиненными им работниками, а также лица, подконтрольными
        /// и подконтрольными лицам организации, утвержденные советом директоров (наблюдательным советом) или уполномоченным
        /// органом управления, организована возможность представления в электронной форме документов, подписанных усиленной
        /// квалифицированной электронной подписью, - исходя из состава документов
        /// </summary>
        [Description("")]
        public int IsPersonCd
        {
            get { return _IsPersonCd; }
            set
            {
                if (_IsPersonCd != value)
                {
                    _IsPersonCd = value;
                    OnPropertyChanged("IsPersonCd");
                }
            }
        }
	}
}
