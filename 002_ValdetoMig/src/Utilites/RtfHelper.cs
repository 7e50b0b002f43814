namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Работа с текстом RTF для печати (поле MainClient.rtf; программа пока не вызывает ни одного
    /// его метода)
    /// </summary>
    public class RtfHelper
    {
    }
}
