// Заглушка для внешнего компонента XmlEdit.XmlEdit (редактор XML, сторонняя сборка,
// которой нет ни в дереве, ни в пакетах). Программа только объявляет поле этого типа
// (MainClient.xmlEdit); здесь - простое многострочное поле для текста XML.
using System.Windows;
using System.Windows.Controls;

namespace XmlEdit
{
    public class XmlEdit : TextBox
    {
        public XmlEdit()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            TextWrapping = TextWrapping.NoWrap;
        }
    }
}
