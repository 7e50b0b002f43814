/*
 * Describes one automation-system entry with four text properties: developer, software,
 * certificate number and certificate date. Each one raises OnPropertyChanged with its own name
 * only when assigned a different string.
 */
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Информация о системе автоматизации
    /// </summary>
    public class Software : ViewModelBase
    {
        /// <summary>
        /// Разработчик
        /// </summary>
        [Description("")]
        public string Developer
        {
            get { return _developer; }
            set
            {
                if (_developer != value)
                {
                    _developer = value;
                    this.OnPropertyChanged("Developer");
                }
            }
        }
        /// <summary>
        /// Developer, Soft, CertNumber and CertDate start as string.Empty and accept any text,
        /// including null.
        /// </summary>
        private string _developer = string.Empty;

        /// <summary>
        /// Программное обеспечение
        /// </summary>
        [Description("")]
        public string Soft
        {
            get { return _soft; }
            set
            {
                if (_soft != value)
                {
                    _soft = value;
                    this.OnPropertyChanged("Soft");
                }
            }
        }
        private string _soft = string.Empty;

        /// <summary>
        /// Номер сертификата
        /// </summary>
        [Description("")]
        public string CertNumber
        {
            get { return _CertNumber; }
            set
            {
                if (_CertNumber != value)
                {
                    _CertNumber = value;
                    this.OnPropertyChanged("CertNumber");
                }
            }
        }
        private string _CertNumber = string.Empty;

        /// <summary>
        /// Дата проведения
        /// </summary>
        [Description("")]
        public string CertDate
        {
            // CertDate is plain text and is never parsed, so its format is whatever the caller
            // writes. Sorting or comparing by it works on characters, not on dates.
            get { return _CertDate; }
            set
            {
                if (_CertDate != value)
                {
                    _CertDate = value;
                    this.OnPropertyChanged("CertDate");
                }
            }
        }
        private string _CertDate = string.Empty;
    }

}
