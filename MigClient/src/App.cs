using System;
using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Приложение: точка входа программы, создает главное окно MainClient и показывает его.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            App app = new App();
            // Run показывает окно и держит цикл сообщений до его закрытия.
            app.Run(new MainClient());
        }
    }
}
