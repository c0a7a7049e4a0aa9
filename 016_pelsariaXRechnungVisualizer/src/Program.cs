using System;
using System.Windows.Forms;

namespace pelsaria.XRechnungVisualizer
{
    static class Program
    {
        /// <summary>
        /// Starts the visualizer with the invoice file given on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new VisualizerForm(args.Length > 0 ? args[0] : string.Empty));
        }
    }
}
