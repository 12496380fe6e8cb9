using System;
using System.Windows.Forms;

namespace EvnoTo
{
    /// <summary>
    /// Startup sequence: each step depends on the one before, and any failure shows a message (or
    /// nothing) and exits before the main window opens.
    /// </summary>
    static class Program
    {
        ///<summary>The main entry point for the application. </summary>
        [STAThread]
        static void Main(string[] args)
        {
            
            // ConnecterUser and testCommunication signal success only with 1; any other value ends
            // startup without a message here.
            int retour;
            string message;
            // Starts at '0' so that only an explicit '1' from ConnecterUser triggers the
            // confirmation dialog.
            char authentificationRequest='0';

            // Check Argument
            // dir name   

            if (args.Length == 0)
            {
                MessageBox.Show("Please enter a directory name");
                return;
            } 

            // Enable Windows XP visual effects before any controls are created
            Application.EnableVisualStyles();
            // Must run before any window or message box using controls is created, or Windows
            // Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);

            // Set File Name (with trace)
            if (LOADServices.setFileNameIni(args[0]) == false)
            {
                MessageBox.Show("Wrong directory name");
                return;
            }
            // Decode File INI           
            if (LOADServices.decodeFichierIni() == false)
            {                
                MessageBox.Show("Probleme de lancement de l'appli");
                return;
            }
            	                    
                // Test Communication server  
                retour = LOADServices.testCommunication();          
                if (retour != 1)            
                    return;                         
            
            // permet d'acceder direct a l'interface sans fenere de connection, avec l'utilisateur
            // du fichier ini
            Globals.user = LOADServices.getValeurParametre("UTILISATEUR");
            Globals.password = LOADServices.getValeurParametre("MOT_DE_PASSE");

            // user connection
            retour = LOADServices.ConnecterUser(Globals.user, Globals.password, out message, out authentificationRequest);
            if (retour != 1)
                return;
			
            // Check if other authentication is requires
            if (authentificationRequest == '1')
            {
                DialogResult result = MessageBox.Show(Globals.getLibelle(message), "", MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                    return;
                else
                {

					// The current session is closed before connecting again with the same
					// credentials.
					LOADServices.DeconnecterUser();

                    // user reconnection
                    retour = LOADServices.ConnecterUser(Globals.user, Globals.password, out message, out authentificationRequest);
                    if (retour != 1)
                        return;

                    // A second re-authentication request after the confirmed reconnect is treated
                    // as a failure rather than asking again, so the prompt appears at most once.
                    if (authentificationRequest == '1')
                    { MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_CONNEXION_IMPOSSIBLE")); return; }

                    if (message != "OK")
                    { MessageBox.Show(message); return; }

                }
            }
            else
            {
                // A connection may return 1 yet still carry a non-"OK" message, which is shown and
                // ends startup.
                if (message != "OK")
                { MessageBox.Show(message); return; }
            }

            // Start program
                Application.Run(new VueCamions(""));
        }
    }
}
