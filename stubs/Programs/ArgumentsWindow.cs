// Stand-in window of the host's outside programs (physical inventory count, import utility), written for this module.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELDADEX.Stub.Programs
{
    /// <summary>A window titled with the program it stands for that lists the arguments the program got, one a line (also written to standard output).</summary>
    internal class ArgumentsWindow : Form
    {
        public ArgumentsWindow(string program, string[] args)
        {
            Text = program + " (stand-in)";
            ClientSize = new Size(420, 220);
            var header = new Label { Dock = DockStyle.Top, Height = 24, Text = args.Length + " argument(s):" };
            var list = new ListBox { Name = "lstArguments", Dock = DockStyle.Fill, IntegralHeight = false };
            foreach (string arg in args)
            {
                list.Items.Add(arg);
                Console.WriteLine(arg);
            }
            Controls.Add(list);
            Controls.Add(header);
        }
    }
}
