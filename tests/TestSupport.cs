using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Free ports, waiting, and reaching a form's private members as its own handlers do</summary>
    public static class TestSupport
    {
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Polls until the condition holds, failing after the timeout</summary>
        public static void WaitUntil(Func<bool> condition, double seconds = 15.0)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "Timed out waiting");
                Thread.Sleep(20);
            }
        }

        public static object Get(object target, string name)
        {
            // A private field is found on the class that declares it, so look up the base classes too
            FieldInfo field = null;
            for (Type type = target.GetType(); field == null; type = type.BaseType)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            }
            return field.GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Runs a console program's Main and returns what it printed</summary>
        public static string RunMain(Type program, params string[] args)
        {
            System.IO.TextWriter console = Console.Out;
            System.IO.StringWriter output = new System.IO.StringWriter();
            Console.SetOut(output);
            try
            {
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
