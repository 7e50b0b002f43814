using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Страховые компании
    /// </summary>
    public class RegInsur
    {
        /// <summary>
        /// Код страховщика
        /// </summary>
        [Description("")]
        public int ID { get; set; }

        /// <summary>
        /// Наименование страховщика
        /// </summary>
        [Description("")]
        public string Name { get; set; }
    }
}
