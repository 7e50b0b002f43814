using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Уведомление Банка России о статусе пакета (разбирается XmlSerializer из XML уведомления).
    /// Отсутствующий в XML элемент читается как пустая строка.
    /// </summary>
    [XmlRoot("Уведомление")]
    public class Уведомление
    {
        private string _кодВозврата = string.Empty;
        /// <summary>
        /// Код возврата (статус пакета)
        /// </summary>
        [XmlElement("КодВозврата")]
        public string КодВозврата { get { return _кодВозврата ?? string.Empty; } set { _кодВозврата = value; } }

        private string _датаИзменения = string.Empty;
        /// <summary>
        /// Дата изменения статуса
        /// </summary>
        [XmlElement("ДатаИзменения")]
        public string ДатаИзменения { get { return _датаИзменения ?? string.Empty; } set { _датаИзменения = value; } }

        private string _наименованиеПакета = string.Empty;
        /// <summary>
        /// Наименование пакета
        /// </summary>
        [XmlElement("НаименованиеПакета")]
        public string НаименованиеПакета { get { return _наименованиеПакета ?? string.Empty; } set { _наименованиеПакета = value; } }

        private string _входящийНомерПрисвоенныйПакету = string.Empty;
        /// <summary>
        /// Входящий номер, присвоенный пакету
        /// </summary>
        [XmlElement("ВходящийНомерПрисвоенныйПакету")]
        public string ВходящийНомерПрисвоенныйПакету { get { return _входящийНомерПрисвоенныйПакету ?? string.Empty; } set { _входящийНомерПрисвоенныйПакету = value; } }

        private string _датаПрисвоенияВходящегоНомера = string.Empty;
        /// <summary>
        /// Дата присвоения входящего номера
        /// </summary>
        [XmlElement("ДатаПрисвоенияВходящегоНомера")]
        public string ДатаПрисвоенияВходящегоНомера { get { return _датаПрисвоенияВходящегоНомера ?? string.Empty; } set { _датаПрисвоенияВходящегоНомера = value; } }

        private string _исходящийНомерПакетаАдресанта = string.Empty;
        /// <summary>
        /// Исходящий номер пакета адресанта
        /// </summary>
        [XmlElement("ИсходящийНомерПакетаАдресанта")]
        public string ИсходящийНомерПакетаАдресанта { get { return _исходящийНомерПакетаАдресанта ?? string.Empty; } set { _исходящийНомерПакетаАдресанта = value; } }

        private string _датаПрисвоенияИсходящегоНомера = string.Empty;
        /// <summary>
        /// Дата присвоения исходящего номера
        /// </summary>
        [XmlElement("ДатаПрисвоенияИсходящегоНомера")]
        public string ДатаПрисвоенияИсходящегоНомера { get { return _датаПрисвоенияИсходящегоНомера ?? string.Empty; } set { _датаПрисвоенияИсходящегоНомера = value; } }

        private string _подробныйКомментарий = string.Empty;
        /// <summary>
        /// Подробный комментарий
        /// </summary>
        [XmlElement("ПодробныйКомментарий")]
        public string ПодробныйКомментарий { get { return _подробныйКомментарий ?? string.Empty; } set { _подробныйКомментарий = value; } }
    }
}
