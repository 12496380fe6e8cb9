/*
 * Collects the application's shared constants: status codes, true/false encodings, calculation and
 * display modes, view, object, material and mode codes, separators for the text buffers exchanged
 * between modules, truck drawing proportions, and pieces of analysis export file names. There is
 * no behaviour here. Other classes compare values against these constants or build strings from
 * them, so changing a value changes every comparison, file name and parsed buffer that uses it.
 */
using System.Windows.Forms;

namespace EvnoTo
{
    internal class AppConst
    {
        #region Constantes globales

        public const string S_USER_DEFAUT = "OPTIM3D";
        public const string S_PW_USER_DEFAUT = "CHANGE_ME";
        public const string S_USER_GLOBAL = "Global";

        public const string S_MODE_IT = "IT";
        /// <summary>
        /// Two-letter day codes, one for each day of the week, from Monday (LU) to Sunday (DI).
        /// </summary>
        public const string S_JOUR_LUNDI = "LU";
        public const string S_JOUR_MARDI = "MA";
        public const string S_JOUR_MERCREDI = "ME";
        public const string S_JOUR_JEUDI = "JE";
        public const string S_JOUR_VENDREDI = "VE";
        public const string S_JOUR_SAMEDI = "SA";
        public const string S_JOUR_DIMANCHE = "DI";

        /// <summary>
        /// Truck state codes are single letters, and "K" and "k" differ only by case, so any
        /// comparison against them must be case-sensitive.
        /// </summary>
        public const string S_CAMION_OK = "K";
        public const string S_CAMION_VIDE = "v";
        public const string S_CAMION_KO = "k";
        /// <summary>
        /// This is the same character as S_TOUS, so a name tested against one of them also matches
        /// the other.
        /// </summary>
        public const string S_INDICATEUR_NOM_CAMION_KO = "*";

        /// <summary>
        /// OK is 1, while ERR and INCONNU are both -1, so a -1 cannot show whether a call failed or
        /// a value is unknown; the forms here only test results against OK.
        /// </summary>
        public const int OK = 1;
        public const string S_OK = "OK";
        public const string S_SEP_CSV = ";";
        public const int ERR = -1;
        public const int INCONNU = -1;

        /// <summary>
        /// The int, char and string forms of true and false use the same digits 1 and 0, and
        /// InfosCamion.reset uses C_FAUX for its flag.
        /// </summary>
        public const int APPLI_VRAI = 1;
        public const int APPLI_FAUX = 0;
        public const char C_VRAI = '1';
        public const char C_FAUX = '0';
        public const string S_VRAI = "1";
        public const string S_FAUX = "0";

        /// <summary>
        /// Calculation type codes run from 0 to 3 with no gaps.
        /// </summary>
        public const int TYPE_CALCUL_BATCH = 0;
        public const int TYPE_CALCUL_NORMAL = 1;
        public const int TYPE_CALCUL_LOOK_AHEAD = 2;
        public const int TYPE_CALCUL_TOUS_MODES = 3;

        /// <summary>
        /// DessinVue2D.DessinerCamion draws the centre-of-gravity markers only when its mode equals
        /// AFFICHE_CODE; AFFICHE_SANS_CODE or any other value skips them.
        /// </summary>
        public const int AFFICHE_SANS_CODE = 0;
        public const int AFFICHE_CODE = 1;

        public const double D_ECHELLE_STANDARD = 1.0;
        public const int D_CLIENT_HEIGHT_STANDARD = 955;

        public const int N_OFFSET_PERIODE_ETUDE_PERFORMANCE = 15; // (jours)

        public const string S_TOUS ="*";
        #endregion 
        #region Constantes DL

        /// <summary>
        /// 'D' and 'd' differ only by case, and some codes repeat across groups ('U' is both
        /// C_MODE_UCUCM and C_TYPE_UCM, 'C' is both C_TYPE_UC and C_MATIERE_CARTON), so a char's
        /// meaning depends on the field it is read from.
        /// </summary>
        public const char C_MODE_UCUCM = 'U';
        public const char C_MODE_GARE_EXPEDITION = 'E';
        public const char C_MODE_GARE_DESTINATION = 'S';
        public const char C_MODE_FOURNISSEUR = 'F';
        public const char C_MODE_DENSITE = 'd';
        public const char C_MODE_DATE_CONSOMMATION = 'D'; 
        
        public const char C_TYPE_CADRE = 'c';
        public const char C_TYPE_UM = 'M';
        public const char C_TYPE_UC_DANS_UCM = 'm';
        public const char C_TYPE_UC = 'C';
        public const char C_TYPE_BLOC_UC = 'b';
        public const char C_TYPE_UCM = 'U';
        public const char C_TYPE_CAMION = 'A';
        public const char C_TYPE_CABINE = 'i';
        public const char C_TYPE_PANNEAU = 'P';

        public const char C_MATIERE_BOIS = 'B';
        public const char C_MATIERE_CARTON = 'C';
        public const char C_MATIERE_METAL = 'M';
        public const char C_MATIERE_PLASTIQUE = 'P';

        // mode cote de la 2 eme dimension affichee
        public const char C_TYPE_VUE_DG    = 'G'; // vue de GAUCHE DROITE  => cote Z
        public const char C_TYPE_VUE_DESSUS = 'd'; // vue de DESSUS         => cote X

        /// <summary>
        /// Rectangle and cube records share "@" as their record separator, and the cube field
        /// separator ";" is the same character as S_SEP_CSV.
        /// </summary>
        public const string S_SEP_RECT = "@";
        public const string S_SEP_INFOS_RECT = "#";

        public const string S_SEP_CUBE = "@";
        public const string S_SEP_INFOS_CUBE = ";";
        public const string S_SEP_COORDONNEES = "$";

        public const int TAILLE_MAX_BUFFER = 500000;

        #endregion

        #region Constantes IHM VUE

        public const int NB_CAMIONS_AFFICHES_SIMUL = 6;
        public const int NB_CAMIONS_AFFICHES_CREATION_CIRCUIT = 7;

        public const int N_DISTANCE_CABINE_CAMION = 10;
        /// <summary>
        /// These ratios are fractions of the truck's width and length; for example, 0.6 of a width
        /// of 2400 is 1440.
        /// </summary>
        public const double D_RATIO_TAILLE_CABINE_LARGEUR_CAMION = 0.6;
        public const double D_RATIO_TAILLE_CABINE_LONGUEUR_CAMION = 0.12; 

        public const int N_TAILLE_INT_PNEU = 200;
        public const int N_TAILLE_EXT_PNEU = 400;

        /// <summary>
        /// This radius is unscaled: DessinerCamion multiplies it by the scale and truncates to int,
        /// so a scale of 0.5 gives 2 (from 2.5).
        /// </summary>
        public const int N_RAYON_CENTRE_GRAVITE = 5;
        #endregion

        #region Constantes export analyse

        /// <summary>
        /// Export name pieces: S_EXTENSION_ANALYSE_CREATION_INFOS already ends in ".csv", so
        /// S_EXTENSION_CSV must not be appended after it.
        /// </summary>
        public const string S_ORIENTATION1 = "ORIENTATION1";
        public const string S_ORIENTATION2 = "ORIENTATION2";
        public const string S_ORIENTATION3 = "ORIENTATION3";
        public const string S_ORIENTATION4 = "ORIENTATION4";
        public const string S_ANALYSE_PERFORMANCE = "analyse_performance";
        public const string S_EXTENSION_CSV = ".csv";
        public const string S_EXTENSION_ANALYSE_CREATION_INFOS = "_infos.csv";
        public const string S_EXTENSION_ANALYSE_CREATION = "_CREA_";
        public const string S_EXTENSION_ANALYSE_SIMULATION = "_SIMUL_";
        public const string S_EXTENSION_ANALYSE_BATCH = "_BATCH_";
        public const string S_EXTENSION_ANALYSE_RECALCUL = "_RECAL_";
        public const string S_EXTENSION_ANALYSE_VOLUMES_JOUR = "ANA_JOUR_";
        public const string S_EXTENSION_ANALYSE_VOLUMES_IT = "ANA_IT_";
        public const string S_EXTENSION_ANALYSE_VOLUMES_LIAISON = "ANA_LIAI_";
        public const string S_EXTENSION_ANALYSE_VOLUMES_LIAISON_GR = "ANA_LIAIGR_";
        public const string S_EXTENSION_ANALYSE_INFOS_TRAJET = "DES_CIRC_";

        #endregion

        /// <summary>
        /// Display selector codes run from 1 to 4.
        /// </summary>
        public const int N_AFFICHE_ANOS_CAMION      = 1;
        public const int N_AFFICHE_LISTE_CAMIONS    = 2;
        public const int N_AFFICHE_PARAM_CIRCUITS   = 3;
        public const int N_AFFICHE_INFO_CIRCUIT_FICTIF = 4;

        public const int N_TRANS_PDF_X = 10;
        public const int N_TRANS_PDF_Y = 10;
    }
}
