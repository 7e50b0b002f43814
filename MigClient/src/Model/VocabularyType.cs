using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Поля, описывающие тип в словаре
    /// </summary>
   public class VocabularyType
       
    {
       /// <summary>
       /// ИД типа
       /// </summary>
       public string ID { get; set; }

       /// <summary>
       /// Альтернативный ИД типа
       /// </summary>
       public string AlternativeID { get; set; }

       /// <summary>
       /// Наименование типа
       /// </summary>
       public string Title { get; set; }

       /// <summary>
       /// Доп. наименование типа
       /// </summary>
       public string TitleExt { get; set; }

       /// <summary>
       ///  Описание типа
       /// </summary>
       public string Description { get; set; }
    }
}
