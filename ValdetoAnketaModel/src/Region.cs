using System;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Справочник регионов
    /// </summary>
    public class Region
    {
        /// <summary>
        /// Первичный ключ
        /// </summary>
        [Description("")]
        public int ID { get; set; }
        
        /// <summary>
        /// Название региона
        /// </summary>
        [Description("")]
        public String Name { get; set; }

        /// <summary>
        /// Город
        /// </summary>
        [Description("")]
        public String City { get; set; }

        /// <summary>
        /// Идентификатор ФО
        /// </summary>
        [Description("")]
        public int AreaID { get; set; }
    }
    /// <summary>
    /// Справочник ФО
    /// </summary>
    public class Area
    {
        /// <summary>
        /// Первичный ключ
        /// </summary>
        [Description("")]
        public int ID { get; set; }
        
        /// <summary>
        /// Название ФО
        /// </summary>
        [Description("")]
        public String Name { get; set; }
    }
}
