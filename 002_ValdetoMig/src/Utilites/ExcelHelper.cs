namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Выгрузка в Excel (поле MainClient._Excel; программа пока не вызывает ни одного его метода)
    /// </summary>
    public class ExcelHelper
    {
    }
}
