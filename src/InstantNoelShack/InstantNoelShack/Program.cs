using System;
using System.IO;
using System.Windows.Forms;

namespace InstantNoelShack
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Resolved against the working directory, which the tests change per run; does nothing
            // if the folder exists.
            Directory.CreateDirectory("Instant Screenshots");
            // Sous Mono, la fenêtre n'est agrandie qu'après son chargement : Area_Load prendrait la taille du concepteur
            Application.Run(new Area { Size = Screen.PrimaryScreen.Bounds.Size });
        }
    }
}
