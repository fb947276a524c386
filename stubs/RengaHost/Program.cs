// Stand-in for the host application: the program that loads the plugin, opens a project file, and clicks
// the primary panel's button named on each line of standard input; at end of input it unloads the plugin.
using System;
using System.IO;

namespace RengaHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: RengaHost <project.json>");
                return 2;
            }

            TelroRen.TelroRen plugin = new TelroRen.TelroRen();
            if (!plugin.Initialize(Path.GetDirectoryName(typeof(TelroRen.TelroRen).Assembly.Location)))
            {
                return 1;
            }
            Renga.Application.OpenProject(args[0]);
            Console.WriteLine("Primary panel: " + string.Join(", ", Renga.Application.PrimaryPanelButtons()));

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Renga.Application.ClickButton(line.Trim()))
                {
                    Console.WriteLine("No button named " + line.Trim());
                }
            }

            plugin.Stop();
            return 0;
        }
    }
}
