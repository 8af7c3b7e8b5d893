using System.IO;

namespace InstantNoelShack
{
    /// <summary>
    /// Paramètres lus dans parametres.txt, une valeur par ligne : 1 le format (png, bmp ou jpg), 2 le lien direct (true ou false).
    /// </summary>
    public static class Parametres
    {
        public static string GetLine(int ligne)
        {
            // ligne counts from 1, and the file is reread on every call.
            return File.ReadAllLines("parametres.txt")[ligne - 1];
        }
    }
}
