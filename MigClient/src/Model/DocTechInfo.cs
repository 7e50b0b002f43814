/*
 * Pairs one document with one technical message by holding references to a DocInfo and a TechInfo.
 * Each is replaced through a setter that notifies only when a different value is assigned.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Документ и его техническое сообщение, требующее обновления
    /// </summary>
    public class DocTechInfo : ViewModelBase
    {
        private DocInfo _doc;
        /// <summary>
        /// Документ
        /// </summary>
        public DocInfo Doc
        {
            get { return _doc; }
            set
            {
                // Changes to fields inside the held DocInfo go through DocInfo's own setters and
                // raise nothing through this one.
                if (_doc != value)
                {
                    _doc = value;
                    OnPropertyChanged("Doc");
                }
            }
        }

        private TechInfo _tech;
        /// <summary>
        /// Техническое сообщение
        /// </summary>
        public TechInfo Tech
        {
            get { return _tech; }
            set
            {
                if (_tech != value)
                {
                    _tech = value;
                    OnPropertyChanged("Tech");
                }
            }
        }
    }
}
