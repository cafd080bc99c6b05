using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using NorleNo.Device;
using Xunit;

namespace NorleNo.Tests
{
    /// <summary>
    /// Starts the app as the launcher does, with what the device prints kept in Salida and its log in Log.
    /// </summary>
    static class Dispositivo
    {
        public static StringWriter Salida { get; private set; }

        public static StringWriter Log { get; private set; }

        public static Activity Top => Activity.Stack.LastOrDefault();

        public static void Start(int filas = 9)
        {
            Assert.NotNull(Servidor.Url);
            Salida = new StringWriter();
            Console.SetOut(Salida);
            Log = new StringWriter();
            Console.SetError(Log);
            Launcher.Start();
            Until(() => Top is ListActivity home && home.ListView.ChildCount == filas);
        }

        public static void Until(Func<bool> condicion)
        {
            Assert.True(SpinWait.SpinUntil(() => { lock (Looper.MainLooper) return condicion(); }, 10000));
        }

        /// <summary>Runs a launcher command and returns what it printed.</summary>
        public static string Run(string command)
        {
            var antes = Salida.ToString().Length;
            Launcher.Run(command);
            return Salida.ToString().Substring(antes);
        }
    }
}
