using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LoadEngineStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvnoTo.Tests
{
    /// <summary>
    /// The loading-engine stand-in on its sample data, in a folder of the tests' own, and the
    /// program's start steps (Program.Main) up to the connected user. LOADServices holds one
    /// communication folder for the whole process, so every test that talks to the engine
    /// shares this one.
    /// </summary>
    public class MoteurFixture
    {
        public string Dossier = Path.Combine(Path.GetTempPath(), "evnoto-tests-" + Guid.NewGuid().ToString("N"));
        public int RetourConnexion;
        public string Message;
        public char DejaConnecte;

        public MoteurFixture()
        {
            string donnees = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "echantillon.txt");
            new Thread(() => MoteurChargement.Servir(Dossier, donnees)) { IsBackground = true }.Start();
            while (!Directory.Exists(Dossier))
                Thread.Sleep(10);
            Thread.Sleep(200);

            string ini = Dossier + ".ini";
            File.WriteAllText(ini, "CHALLENGE_ROADEF_ARBO_DATA_DIALOG = " + Dossier + "\n");
            LOADServices.setFileNameIni(ini);
            Assert.True(LOADServices.decodeFichierIni());
            Assert.Equal(1, LOADServices.testCommunication());
            RetourConnexion = LOADServices.ConnecterUser("test_user", "secret", out Message, out DejaConnecte);
        }
    }

    [CollectionDefinition("Moteur")]
    public class MoteurCollection : ICollectionFixture<MoteurFixture>
    {
    }

    static class Acces
    {
        public static object Champ(object objet, string nom)
        {
            return objet.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objet);
        }

        public static T Controle<T>(Form form, string nom) where T : Control
        {
            return (T)form.Controls.Find(nom, true)[0];
        }

        /// <summary>
        /// Raises a mouse event on the form, as Windows Forms does for a user's mouse.
        /// </summary>
        public static void Souris(Control control, string evenement, MouseButtons bouton, int x, int y, int clics = 1)
        {
            typeof(Control).GetMethod(evenement, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(bouton, clics, x, y, 0) });
        }
    }
}
