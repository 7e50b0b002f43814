/*
 * Holds the recipient address, subject and body of an e-mail notice as bindable properties. Each
 * setter stores the new value and calls OnPropertyChanged with the property's own name, but only
 * when the value actually changed. The [Serializable] attribute lets the object's fields be
 * serialized for transfer.
 */
using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Уведомление по электронной почте (передаётся на сервер)
    /// </summary>
    [Serializable]
    public class NoticeInfo : ViewModelBase
    {
        /// <summary>
        /// Starts empty rather than null. A setter given null still stores it, because null differs
        /// from the empty string under !=.
        /// </summary>
        private string _email = string.Empty;
        /// <summary>
        /// Адрес получателя
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        private string _subject = string.Empty;
        /// <summary>
        /// Тема письма
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    OnPropertyChanged("Subject");
                }
            }
        }

        private string _body = string.Empty;
        /// <summary>
        /// Текст письма
        /// </summary>
        public string Body
        {
            get { return _body; }
            set
            {
                if (_body != value)
                {
                    _body = value;
                    OnPropertyChanged("Body");
                }
            }
        }
    }
}
