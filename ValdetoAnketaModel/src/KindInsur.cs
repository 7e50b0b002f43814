using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
    //Виды страхования
    public class KindInsur
    {
        /// <summary>
        /// Код вида страхования
        /// </summary>
        [Description("")]
        public int ID { get; set; }

        /// <summary>
        /// Наименование вида страхования
        /// </summary>
        [Description("")]
        public string Name { get; set; }
    }
}
