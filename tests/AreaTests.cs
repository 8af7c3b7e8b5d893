/*
 * Runs the whole program through its entry point in a fresh temporary directory with a chosen
 * settings file. Once the message loop goes idle, it clicks on the Area's image through
 * reflection, then checks the saved capture, the clipboard and the history file. Parallel runs are
 * off because each run changes the process's current directory and uses the shared clipboard.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstantNoelShack.Tests
{
    public class AreaTests
    {
        // Lance le programme par son Main, dans un dossier neuf, et fait deux clics gauches sur l'image de l'Area, après un clic droit si demandé
        static void Lancer(string parametres, Point debut, Point fin, bool clicDroitAvant = false)
        {
            // Relative paths such as parametres.txt and the capture folder resolve here, so
            // Verifier's Single sees only this run's files.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            File.WriteAllText("parametres.txt", parametres);
            // It is declared null first so the lambda can unsubscribe itself, which makes it run
            // on the first idle only, when the Area is the open form.
            EventHandler cliquer = null;
            cliquer = (s, e) =>
            {
                Application.Idle -= cliquer;
                object image = typeof(Area).GetField("pictureBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Application.OpenForms[0]);
                // OnMouseDown is protected, so invoking it runs the image's MouseDown handlers
                // without real input.
                MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                if (clicDroitAvant)
                    onMouseDown.Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Right, 1, fin.X, fin.Y, 0) });
                foreach (Point clic in new[] { debut, fin })
                {
                    onMouseDown.Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Left, 1, clic.X, clic.Y, 0) });
                }
            };
            Application.Idle += cliquer;
            // This blocks until Main returns, so the checks run after the program ends.
            typeof(Area).Assembly.EntryPoint.Invoke(null, null);
        }

        // Vérifie la capture enregistrée et rend le lien, qui doit être dans le presse-papiers et en tête de l'historique
        static string Verifier(string extension, ImageFormat format, Size taille)
        {
            string capture = Directory.GetFiles(".", "*screenshot*." + extension, SearchOption.AllDirectories).Single();
            using (Image image = Image.FromFile(capture))
            {
                Assert.Equal(taille, image.Size);
                Assert.Equal(format, image.RawFormat);
            }
            string lien = Clipboard.GetText();
            // The history must start with the link followed by a backslash.
            Assert.StartsWith(lien + "\\", File.ReadAllText("Instant Screenshots\\historique.hsr"));
            return lien;
        }

        [Fact]
        public void DeuxClicsEnregistrentEnvoientEtRendentLeLienDirect()
        {
            Lancer(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "parametres.txt")), new Point(10, 20), new Point(110, 70), true);

            // Going from (10,20) to (110,70) gives 110-10=100 by 70-20=50.
            string lien = Verifier("png", ImageFormat.Png, new Size(100, 50));
            Assert.StartsWith("http://image.noelshack.com/fichiers/", lien);
            Assert.Equal(File.ReadAllBytes(Directory.GetFiles(".", "*screenshot*", SearchOption.AllDirectories).Single()), new WebClient().DownloadData(lien));
        }

        [Fact]
        public void UneSelectionSansLargeurNeGardeRien()
        {
            Lancer("png\ntrue\n", new Point(50, 50), new Point(50, 50));

            // Equal start and end points leave no capture or history file, only the settings file
            // that Lancer wrote.
            Assert.Equal(new[] { Path.Combine(".", "parametres.txt") }, Directory.GetFiles(".", "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void LesFormatsBmpEtJpgEtLeLienDeLaPage()
        {
            Lancer("bmp\nfalse\n", new Point(5, 5), new Point(45, 35));
            Assert.Matches(@"^http://www\.noelshack\.com/\d{4}-\d{2}-\d+-", Verifier("bmp", ImageFormat.Bmp, new Size(40, 30)));

            // This second run moves to a new directory, so Verifier finds only the jpg.
            Lancer("jpg\nfalse\n", new Point(5, 5), new Point(45, 35));
            Verifier("jpg", ImageFormat.Jpeg, new Size(40, 30));
        }
    }
}
