using System;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о ID документа
    /// </summary>
    [Serializable()]
    public class IdInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// The ID is kept as a string, so leading zeros and non-numeric identifiers survive
        /// unchanged.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("ID");
                }
            }
        }
        private string _id = string.Empty;

        public int CodeID
        {
            get { return _codeID; }
            set
            {
                if (_codeID != value)
                {
                    _codeID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CodeID");
                }
            }
        }
        /// <summary>
        /// -1 marks an unset code, so that zero can remain a valid code value.
        /// </summary>
        private int _codeID = -1;

        public string Issuer
        {
            get { return _issuer; }
            set
            {
                if (_issuer != value)
                {
                    _issuer = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Issuer");
                }
            }
        }
        private string _issuer = string.Empty;

        public string SchemeID
        {
            get { return _schemeID; }
            set
            {
                if (_schemeID != value)
                {
                    _schemeID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("SchemeID");
                }
            }
        }
        private string _schemeID = string.Empty;
    }
}
