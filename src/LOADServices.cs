using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
namespace EvnoTo
{
	/// <summary>
	/// Classe outillant les fonctions de services LOAD.
	/// </summary>
	internal class LOADServices
	{
		//Nom du tag dans le fichier ini ou figure le chemin du repertoire de communication.
		private const string S_PATH_REPERTOIRE_COMMUNICATION = "CHALLENGE_ROADEF_ARBO_DATA_DIALOG";

		//Variable privee d'instance, statiques.
		private static string nomFichierIni="";
		private static string pathRepertoireCommunication="";
		private static ArrayList listeParametres = new ArrayList();
		/// <summary>
		/// messageCS and messageSC are shared by every public method, and each method clears them
		/// on entry. Calls must therefore be made one at a time: two overlapping calls would
		/// overwrite each other's fields.
		/// </summary>
		private static messageService messageCS = new messageService();
		/// <summary>
		/// messageSC is filled by envoiMessage and read by the caller right after the call returns.
		/// Its content is only valid until the next service call clears it.
		/// </summary>
		private static messageService messageSC = new messageService();

		//constantes privees.
		private const string S_SEP_REP="/";

		//Nom des fichiers d'envoi et des fichiers reponse du serveur.
		//Test.
		private const string NOM_FIC_TEST="test.txt";
		//Envoi de message vers le service.
		private const string NOM_FIC_ENVOI_SERVICE="envoi.txt";
		//Fichier OK envoi.
		private const string NOM_FIC_ENVOI_OK="envoiOK.txt";
		//Reponse du service.
		private const string NOM_FIC_REPONSE_SERVICE="reponse.txt";
		//Fichier OK reponse.
		private const string NOM_FIC_REPONSE_OK="reponseOK.txt";

		//Separateur de datas dans les chaines construites.
		private const string SepService="|";
		//Delai de reponse du service, en millisecondes.
		private const int N_DELAI_MAX_REPONSE_MS=60000;

		//Nombre de champs des CS et SC.
		private const int N_LOAD_CHAMP_CS_USERNAME					=0;

		/// <summary>
		/// Request (CS) field counts are built from the username index, which is 0. USERNAME+2
		/// means the username plus one extra field, so here the password goes at index 2-1 = 1.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_CONNECTERUSER			=N_LOAD_CHAMP_CS_USERNAME+2;
		/// <summary>
		/// The last field index is always the field count minus one. This keeps the password index
		/// consistent if the count changes.
		/// </summary>
		private const int N_LOAD_CHAMP_CS_CONNECTERUSER__PASSWORD	=N_LOAD_NB_CHAMPS_CS_CONNECTERUSER-1;
		/// <summary>
		/// Response (SC) field indices start at 1. Index 0 is present in every response but is
		/// never read by these methods, so each expected count is one more than the highest index
		/// used (8 here, highest index 7).
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_SC_CONNECTERUSER			=8;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__RESULT		=1;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__PROFIL		=2;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__NOM		=3;
		/// <summary>
		/// Indices 4 to 6 are counted in the expected size of 8 but are not read by ConnecterUser.
		/// They still have to be present, or the count check fails.
		/// </summary>
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__FILEMQIN	=4;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__FILEMQOUT	=5;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__CORRELID	=6;
		private const int N_LOAD_CHAMP_SC_CONNECTERUSER__FLAGCONNECTE=7;

		private const int N_LOAD_NB_CHAMPS_CS_DECONNECTERUSER		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_DECONNECTERUSER__PASSWORD	=N_LOAD_NB_CHAMPS_CS_DECONNECTERUSER-1;
		private const int N_LOAD_NB_CHAMPS_SC_DECONNECTERUSER		=1;

		/// <summary>
		/// Requests that carry only the username have a count of USERNAME+1, which is 1.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_FERMERAPPLI			=N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_FERMERAPPLI			=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETVERSION			=N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GETVERSION			=2;
		private const int N_LOAD_CHAMP_SC_GETVERSION__VERSION		=1;

		/// <summary>
		/// The two separators sit at indices 1 and 2 after the username, giving a count of 3.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_GETLISTLIBELLESUSER	=N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_GETLISTLIBELLESUSER__SEP1	=1;
		private const int N_LOAD_CHAMP_CS_GETLISTLIBELLESUSER__SEP2	=2;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTLIBELLESUSER	=2;
		private const int N_LOAD_CHAMP_SC_GETLISTLIBELLESUSER__LISTE=1;

		private const int N_LOAD_NB_CHAMPS_CS_GET_SUITE_ENVOI			=N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GET_SUITE_ENVOI			=3;
		private const int N_LOAD_CHAMP_SC_GET_SUITE_ENVOI__SUITE_ENVOI	=1;
		private const int N_LOAD_CHAMP_SC_GET_SUITE_ENVOI__FLAG_ENVOI_FINI=2;

		private const int N_LOAD_NB_CHAMPS_CS_GETNBCAMIONS	    =N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GETNBCAMIONS		=2;
		private const int N_LOAD_CHAMP_SC_GETNBCAMIONS__NBCAMIONS=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTCAMIONSKO	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSKO__SEP	=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTCAMIONSKO	=3;
		private const int N_LOAD_CHAMP_SC_GETLISTCAMIONSKO__NBCAMIONSKO	=1;
		private const int N_LOAD_CHAMP_SC_GETLISTCAMIONSKO__LISTCAMIONSKO=2;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTUSINES				=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETLISTUSINES__SEP			=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTUSINES				=2;
		private const int N_LOAD_CHAMP_SC_GETLISTUSINES__LISTID			=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTCIRCUITS		    =N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_GETLISTCIRCUITS__USINE	    =1;
		private const int N_LOAD_CHAMP_CS_GETLISTCIRCUITS__SEP			=2;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTCIRCUITS			=2;
		private const int N_LOAD_CHAMP_SC_GETLISTCIRCUITS__LISTID		=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTTOURNEESCIRCUIT		=N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_GETLISTTOURNEESCIRCUIT__CIRCUIT=1;
		private const int N_LOAD_CHAMP_CS_GETLISTTOURNEESCIRCUIT__SEP	=2;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTTOURNEESCIRCUIT	    =2;
		private const int N_LOAD_CHAMP_SC_GETLISTTOURNEESCIRCUIT__TOURNEESCIRCUIT=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTDATESDEPART		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETLISTDATESDEPART__SEP		=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTDATESDEPART		=2;
		private const int N_LOAD_CHAMP_SC_GETLISTDATESDEPART__LISTDATESDEPART=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETLISTDATESARRIVEE		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETLISTDATESARRIVEE__SEP		=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTDATESARRIVEE		=2;
		private const int N_LOAD_CHAMP_SC_GETLISTDATESARRIVEE__LISTDATESARRIVEE=1;

		/// <summary>
		/// The field order on the wire follows these indices, not the method's parameter order: the
		/// separator comes at index 1, before usine at 2, and the four date bounds fill indices 5
		/// to 8.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_GETLISTCAMIONSCIRCUIT		=N_LOAD_CHAMP_CS_USERNAME+9;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__SEP=1;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__USINE=2;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__CIRCUIT=3;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__TOURNEE=4;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEDEPARTDEBUT=5;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEDEPARTFIN=6;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEARRIVEEDEBUT=7;
		private const int N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEARRIVEEFIN=8;
		/// <summary>
		/// The list is read from index 1 and the count from index 2. This is the opposite order
		/// from GetListeCamionsKO, where the count is at index 1 and the list at index 2.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTCAMIONSCIRCUIT		=3;
		private const int N_LOAD_CHAMP_SC_GETLISTCAMIONSCIRCUIT__LISTCAMIONS=1;
		private const int N_LOAD_CHAMP_SC_GETLISTCAMIONSCIRCUIT__NBCAMIONS=2;

		/// <summary>
		/// These constants are shared by all the ...PourLegende methods. Those methods differ only
		/// in the service name they send, so changing any index here changes all of them at once.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE		=N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP		=2;
		private const int N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE		=3;
		private const int N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS	=1;
		private const int N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE	=2;

		private const int N_LOAD_NB_CHAMPS_CS_SELECTIONNERCAMIONCOURANT	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_SELECTIONNERCAMIONCOURANT__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_SELECTIONNERCAMIONCOURANT	=1;

		private const int N_LOAD_NB_CHAMPS_CS_DESELECTIONNERCAMIONCOURANT	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_DESELECTIONNERCAMIONCOURANT__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_DESELECTIONNERCAMIONCOURANT=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETINFOSCAMION				=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMION__IDENTCAMION		=1;
		/// <summary>
		/// A response of 15 fields, indices 0 to 14, is required before any value is parsed. One
		/// missing or extra field makes the whole call return CR.KO.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_SC_GETINFOSCAMION				=15;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__CIRCUIT			=1;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__TOURNEE			=2;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__LONGUEUR		=3;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__LARGEUR			=4;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__HAUTEUR			=5;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__XMAX				=6;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__POIDSTOTAL		=7;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__POIDSMAXAUTORISE=8;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__XCENTREGRAVITE  =9;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__YCENTREGRAVITE	=10;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__ZCENTREGRAVITE	=11;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__DATEHEUREDEPART	=12;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__DATEHEUREARRIVEE=13;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMION__AVECANOS		=14;

		private const int N_LOAD_NB_CHAMPS_CS_CALCULVUESRECTANGLE		=N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__HAUTEURVUEDESSUS=2;
		private const int N_LOAD_NB_CHAMPS_SC_CALCULVUESRECTANGLE		=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPINFOSCAMION		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPINFOSCAMION__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPINFOSCAMION		=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__NBROWS	=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__NBCOLS	=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__CLIP	    =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPCONTENUCAMION		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPCONTENUCAMION__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPCONTENUCAMION		=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__NBROWS	=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__NBCOLS	=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__CLIP	    =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPCONTENUCAMIONPDF	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPCONTENUCAMIONPDF__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPCONTENUCAMIONPDF	=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__CLIP	=3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPTRANCHESPOIDSCAMION	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPTRANCHESPOIDSCAMION__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPTRANCHESPOIDSCAMION=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPCHARGEESSIEUXCAMION  =N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPCHARGEESSIEUXCAMION__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPCHARGEESSIEUXCAMION  =4;
		private const int N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPINFOPILE		  =N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_GETCLIPINFOPILE__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETCLIPINFOPILE__IDVUE	    =2;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPINFOPILE 	      =4;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOPILE__NBROWS	    =1;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOPILE__NBCOLS     =2;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOPILE__CLIP	    =3;

		/// <summary>
		/// The 2D clip requests carry username, camion, view id and mode, giving a count of
		/// USERNAME+4 = 4.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPRECTBLOC	=N_LOAD_CHAMP_CS_USERNAME+4;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__IDVUE	=2;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__MODE2D  =3;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPRECTBLOC   =4;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPRECTDL    =N_LOAD_CHAMP_CS_USERNAME+4;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTDL__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTDL__IDVUE      =2;
		private const int N_LOAD_CHAMP_CS_GETCLIPRECTDL__MODE2D     =3;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPRECTDL   =4;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTDL__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTDL__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPRECTDL__CLIP  =3;

		/// <summary>
		/// tailleMax is sent as a decimal string at index 4. The response carries the clip at 1 and
		/// the overflow flag at 2.
		/// </summary>
		private const int N_LOAD_NB_CHAMPS_CS_GETINFOSDESSIN	=N_LOAD_CHAMP_CS_USERNAME+5;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN__SEPLIGNE	=2;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN__SEPCOL    =3;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN__TAILLEMAX =4;
		private const int N_LOAD_NB_CHAMPS_SC_GETINFOSDESSIN    =3;
		private const int N_LOAD_CHAMP_SC_GETINFOSDESSIN__CLIP  =1;
		private const int N_LOAD_CHAMP_SC_GETINFOSDESSIN__FLAG_DEPASSEMENT=2;

		private const int N_LOAD_NB_CHAMPS_CS_RESETROTATIONCAMION	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_RESETROTATIONCAMION__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_RESETROTATIONCAMION	=1;

		private const int N_LOAD_NB_CHAMPS_CS_APPLIQUERROTATIONSURCAMION=N_LOAD_CHAMP_CS_USERNAME+5;
		private const int N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREX=2;
		private const int N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREY=3;
		private const int N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREZ=4;
		private const int N_LOAD_NB_CHAMPS_SC_APPLIQUERROTATIONSURCAMION=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETINFOSDESSIN3D	=N_LOAD_CHAMP_CS_USERNAME+6;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPLIGNE   =2;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPINFOS   =3;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPCOORDONNEES=4;
		private const int N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__TAILLEMAX =5;
		private const int N_LOAD_NB_CHAMPS_SC_GETINFOSDESSIN3D    =3;
		private const int N_LOAD_CHAMP_SC_GETINFOSDESSIN3D__CLIP  =1;
		private const int N_LOAD_CHAMP_SC_GETINFOSDESSIN3D__FLAG_DEPASSEMENT=2;

		private const int N_LOAD_NB_CHAMPS_CS_CALCULRANGS3DPILES		=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_CALCULRANGS3DPILES__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_CALCULRANGS3DPILES		=1;

		private const int N_LOAD_NB_CHAMPS_CS_CALCULCUBES3D		=N_LOAD_CHAMP_CS_USERNAME+3;
		private const int N_LOAD_CHAMP_CS_CALCULCUBES3D__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_CALCULCUBES3D__HAUTEURVUEDESSUS=2;
		private const int N_LOAD_NB_CHAMPS_SC_CALCULCUBES3D		=1;

		private const int N_LOAD_NB_CHAMPS_CS_GETDATEHEUREDUJOUR	=N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GETDATEHEUREDUJOUR	=3;
		private const int N_LOAD_CHAMP_SC_GETDATEHEUREDUJOUR__DATE =1;
		private const int N_LOAD_CHAMP_SC_GETDATEHEUREDUJOUR__HEURE=2;

		private const int N_LOAD_NB_CHAMPS_CS_GETDATECALCUL		  =N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GETDATECALCUL		  =2;
		private const int N_LOAD_CHAMP_SC_GETDATECALCUL__DATE	  =1;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPPILESCAMIONENVOI =N_LOAD_CHAMP_CS_USERNAME+4;
		private const int N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__IDENTCAMION =1;
		private const int N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__COMPTEEXP   =2;
		private const int N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__SITEEXP     =3;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPPILESCAMIONENVOI =4;
		private const int N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__CLIP =3;


		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPEXPEDITEURS	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPEXPEDITEURS__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPEXPEDITEURS	=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPINFOCAMIONENVOI	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPINFOCAMIONENVOI__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPINFOCAMIONENVOI	=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETCLIPTRAJETCAMIONENVOI	=N_LOAD_CHAMP_CS_USERNAME+2;
		private const int N_LOAD_CHAMP_CS_GETCLIPTRAJETCAMIONENVOI__IDENTCAMION=1;
		private const int N_LOAD_NB_CHAMPS_SC_GETCLIPTRAJETCAMIONENVOI	=4;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__CLIP  =3;

		private const int N_LOAD_NB_CHAMPS_CS_GETINFOSCAMIONENVOIEXPDEST	=N_LOAD_CHAMP_CS_USERNAME+8;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__IDENTCAMION=1;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__COMPTEEXP=2;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SITEEXP=3;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPEXPDEST=4;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPCHAMP=5;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPLIGNE=6;
		private const int N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPCOL=7;
		private const int N_LOAD_NB_CHAMPS_SC_GETINFOSCAMIONENVOIEXPDEST=4;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__NBROWS=1;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__NBCOLS=2;
		private const int N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__STRINFOS=3;

		private const int N_LOAD_NB_CHAMPS_CS_GETPATHREPERTOIRE_FICHIERSPDF=N_LOAD_CHAMP_CS_USERNAME+1;
		private const int N_LOAD_NB_CHAMPS_SC_GETPATHREPERTOIRE_FICHIERSPDF=2;
		private const int N_LOAD_CHAMP_SC_GETPATHREPERTOIRE_FICHIERSPDF__PATH=1;

		/// <summary>
		/// This does a linear search and returns the last entry whose key matches exactly
		/// (ordinal, case-sensitive). It returns null if the key is absent.
		/// </summary>
		public static string  getValeurParametre(string cle)
		{
				// Entries are only ever appended. If the same key is added twice, the later one
				// wins, so the ini value replaces a working directory set before through
				// setInfosWorkingDir, and a second setInfosWorkingDir replaces the first.
				string valeur=null;
				foreach (Parametre parametre in listeParametres)
				{
					if (parametre.cle.CompareTo(cle)==0)
						valeur=parametre.valeur;
				}
				return(valeur);
		}
        public static string getPathRepertoireCommunication()
		{
            // decodeFichierIni refuses an ini without the key, so the path is not "/" from it.
            return (getValeurParametre(S_PATH_REPERTOIRE_COMMUNICATION) + S_SEP_REP);
		}

		/// <summary>
		/// Renseigner les parametres d'acces au service, en renseignant le fichier local (ini) utilise pour la communication.
		/// </summary>
		public static bool setFileNameIni(string fileName)
		{
			// Only the file name is stored here. Nothing is read until decodeFichierIni is called.
			nomFichierIni=fileName;
			return(true);
		}
		public static string getFileNameIni()
		{
			return(nomFichierIni);
		}

		/// <summary>
		/// Renseigner directement le path du repertoire de communication. Le constructeur de ConnectionServices utilise par defaut 
		/// ce parametre, mais il peut le redefinir s'il trouve un fichier ini en parametre du constructeur.
		/// </summary>
		public static bool setInfosWorkingDir(string workingDir)
		{
			Parametre parametre=new Parametre();
			parametre.cle=S_PATH_REPERTOIRE_COMMUNICATION;
			parametre.valeur=workingDir;
			// A new entry is appended each time; getValeurParametre returns the latest one.
			listeParametres.Add(parametre);
			// The cached path has to be refreshed here, because envoiMessage and testCommunication
			// use pathRepertoireCommunication and never look up the parameter again.
			pathRepertoireCommunication=getPathRepertoireCommunication();
			return(true);
		}
		/// <summary>
		/// Decode le fichier ini et en depose les valeurs en memoire.
		/// </summary>
		public static bool decodeFichierIni()
		{
			StreamReader monStreamReader=null;
			string fileName;
			string lineRead;

			// The ini file is read line by line. Each non-empty line becomes one Parametre through
			// Parametre.decode.
			fileName=getFileNameIni();
			try
			{
				monStreamReader=File.OpenText(fileName);
				lineRead=monStreamReader.ReadLine();
				while (lineRead!=null)
				{
					// Empty lines are skipped. Lines that are only whitespace are still passed to
					// decode.
					if (lineRead!="")
					{
						//decodage.
						Parametre parametre=new Parametre();
						parametre.decode(lineRead);
						listeParametres.Add(parametre);
					}
					lineRead=monStreamReader.ReadLine();
				}
				monStreamReader.Close();
				// An ini without the communication directory is a failure, as is a read error.
				if (getValeurParametre(S_PATH_REPERTOIRE_COMMUNICATION)==null)
					throw new InvalidDataException(S_PATH_REPERTOIRE_COMMUNICATION);
				// The cached communication path is recomputed after loading, so it reflects the
				// latest matching key across both sources.
				pathRepertoireCommunication=getPathRepertoireCommunication();
				return(true);
			}
			catch
			{
				// Any failure, including a missing file or an exception from decode, is reported
				// and gives false. Parameters added before the failure stay in the list.
				if (monStreamReader!=null)
					monStreamReader.Close();
				MessageBox.Show("Probleme de lecture du fichier ini");
				return(false);
			}
		}

		/// <summary>
		/// Permet de tester l'acces au repertoire de communication avant le premier envoi.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int testCommunication()
		{
			StreamWriter monStreamWriter;
			string nomFichierEnvoi;
			
			// test.txt is created or overwritten in the communication directory to check that the
			// directory is writable before any real exchange.
			nomFichierEnvoi=pathRepertoireCommunication+NOM_FIC_TEST;
			try
			{
				monStreamWriter=new StreamWriter(nomFichierEnvoi);
				monStreamWriter.WriteLine("test");
				monStreamWriter.Close();
				return(CR.OK);
			}
			catch
			{
				MessageBox.Show("Probleme de repertoire de communication (test): "+nomFichierEnvoi);
				return(CR.KO);
			}
		}


		//private methodes

		/// <summary>
		/// Envoi d'un message vers le service (LOAD).
		/// </summary>
		/// <param name="service">Service a appeler.</param>
		/// <param name="msCS">Message Client Serveur.</param>
		/// <param name="msSC">Message Serveur Client.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		private static int envoiMessage(string service,ref messageService msCS,ref messageService msSC)
		{
			//Envoi puis reception du message avec le serveur.
			int retour=0;
			StreamWriter monStreamWriter; 
			StreamReader monStreamReader;
			string nomFichier;
			string messageEnvoi;
			string messageRecu;
			int champCourant;
			int posSuite;
			string champLu;
			int j;
			int	nbChamps;

			//Envoi des datas dans le fichier d'envoi vers le service.
			nomFichier=pathRepertoireCommunication+NOM_FIC_ENVOI_SERVICE;
			try
			{
				// envoi.txt is overwritten on each call; the previous request is not kept.
				monStreamWriter=new StreamWriter(nomFichier);
			}
			catch
			{
				MessageBox.Show("Probleme de repertoire de communication (creation fichier envoi)");
				return(CR.KO);
			}

			//Construction du message en utilisant le separateur.
			messageEnvoi=service+SepService;
			// The request line is the service name, then the number of fields, then each field,
			// each followed by "|". A ConnecterUser call with user "u1" and password "p1" is
			// written as "LOAD_ConnecterUser|2|u1|p1|".
			messageEnvoi=messageEnvoi+string.Format("{0:d}",msCS.Count())+SepService;
			// Fields are written in index order from 0 to Count()-1. A field value that itself
			// contains "|" would be split into extra fields by the reader, so callers must not
			// pass values containing the separator.
			for (j=0 ; j<msCS.Count() ; j++)
				messageEnvoi=messageEnvoi+msCS.GetChampPlace(j)+SepService;
			//Envoi du message dans le fichier.
			try
			{
				monStreamWriter.WriteLine(messageEnvoi);
				monStreamWriter.Close();
			}
			catch
			{
				MessageBox.Show("Probleme de repertoire de communication (ecriture fichier envoi)");
				return(CR.KO);
			}

			//Envoi du fichier de demande vers le serveur.
			nomFichier=pathRepertoireCommunication+NOM_FIC_ENVOI_OK;
			try
			{
				monStreamWriter=new StreamWriter(nomFichier);
				monStreamWriter.WriteLine("OK");
				monStreamWriter.Close();
			}
			catch
			{
				MessageBox.Show("Probleme de repertoire de communication (ecriture fichier envoiOK)");
				return(CR.KO);
			}

			//Attente reponse du serveur: attente de l'apparition du fichier reponseOK.
			nomFichier=pathRepertoireCommunication+NOM_FIC_REPONSE_OK;
			retour=0;
			// This polls every 10 ms until reponseOK appears, about 100 checks a second. The loop
			// ends when the file exists (1), when the existence test fails (CR.KO), or when the
			// engine has not answered within N_DELAI_MAX_REPONSE_MS (CR.KO).
			DateTime limiteReponse=DateTime.Now.AddMilliseconds(N_DELAI_MAX_REPONSE_MS);
			while (retour!=1)
			{
				if (DateTime.Now>limiteReponse)
				{
					MessageBox.Show("Probleme de repertoire de communication (pas de reponse du serveur)");
					return(CR.KO);
				}
				Thread.Sleep(10);
				// The result is compared with 1 and with CR.KO. Any other value keeps the loop
				// waiting.
				retour=ClassUtils.FichierExiste(nomFichier);
				if (retour==CR.KO)
				{
					MessageBox.Show("Probleme de repertoire de communication (test existence fichier)");
					return(CR.KO);
				}
			}

			//Suppression du fichier de reponse OK.
			retour=ClassUtils.DeleteFile(nomFichier);
			if (retour==CR.KO)
			{
				MessageBox.Show("Probleme de repertoire de communication (suppression fichier)");
				return(CR.KO);
			}

			//Lecture des datas dans le fichier de reception.
			messageRecu=null;
			nomFichier=pathRepertoireCommunication+NOM_FIC_REPONSE_SERVICE;
			try
			{
				monStreamReader=new StreamReader(nomFichier);
				// The whole file is read as one string. The trailing newline the engine may write
				// is left in place for GetNextChampByRef to handle.
				messageRecu=monStreamReader.ReadToEnd();
				monStreamReader.Close();
			}
			catch
			{
				MessageBox.Show("Probleme de repertoire de communication (lecture fichier reponse)");
				return(CR.KO);
			}

			//Decodage du message recu.	
			try
			{
				// The response has the same layout as the request minus the service name: the
				// first token is the number of fields that follow. For example "2|0|V1|" fills
				// msSC with "0" and "V1", and Count() returns 2.
				msSC.Clear();
				champCourant=0;
				posSuite=0;
				retour=ClassUtils.GetNextChampByRef(ref messageRecu,SepService,champCourant,out champLu,out posSuite);
				if (retour!=CR.OK)
					return(CR.KO);

				champCourant=posSuite;
				// A non-numeric count token throws inside this try block and is reported as a
				// decoding problem with CR.KO. If the count is larger than the fields actually
				// present, GetNextChampByRef fails and CR.KO is returned without a message.
				nbChamps=int.Parse(champLu);
				for(j=0 ; j<nbChamps ; j++)
				{
					retour=ClassUtils.GetNextChampByRef(ref messageRecu,SepService,champCourant,out champLu,out posSuite);
					if (retour!=CR.OK)
						return(CR.KO);
					champCourant=posSuite;
					msSC.AjoutChamp(champLu);
				}
				// Only the number of decoded fields is checked here. Each public caller then
				// compares Count() with its own expected N_LOAD_NB_CHAMPS_SC_* value, and only
				// after that reads fields by index.
				return(CR.OK);
			}
			catch
			{
				MessageBox.Show("Probleme de decodage de la reponse");
				return(CR.KO);
			}
		}


		//public methodes
		#region Connexions_Deconnexions
		/// <summary>
		/// Connexion d'un utilisateur sur le service LOAD.
		/// </summary>
		/// <param name="user">Utilisateur de la connexion.</param>
		/// <param name="password">Password associe a l'utilisateur.</param>
		/// <param name="resultat">En sortie, renvoi le resultat de la connexion.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int ConnecterUser(string user,string password,out string resultat,out char cConnecte)
		{
			int retour=0;

			// The outputs are preset, so on any CR.KO return the caller sees resultat "OK" and
			// cConnecte '0'. The return code, not resultat, tells whether the exchange worked.
			cConnecte='0';
			resultat="OK";

			// Globals.user and Globals.password are stored before the exchange and stay set even
			// if it fails. Every later call sends Globals.user as its username.
			Globals.user=user;
			Globals.password=password;
			Globals.profil="";
			Globals.nom="";

			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(password,N_LOAD_CHAMP_CS_CONNECTERUSER__PASSWORD);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_CONNECTERUSER)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_ConnecterUser",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_CONNECTERUSER)
				return(CR.KO);
			resultat=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_CONNECTERUSER__RESULT);
			Globals.profil=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_CONNECTERUSER__PROFIL);
			Globals.nom=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_CONNECTERUSER__NOM);
			// Indexing [0] throws IndexOutOfRangeException if the engine sends an empty flag
			// field. This exception is not caught here.
			cConnecte=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_CONNECTERUSER__FLAGCONNECTE)[0];
			return(CR.OK);
		}

		/// <summary>
		/// Deconnexion d'un utilisateur sur le service LOAD.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int DeconnecterUser()
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(Globals.password,N_LOAD_CHAMP_CS_DECONNECTERUSER__PASSWORD);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_DECONNECTERUSER)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_DeconnecterUser",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_DECONNECTERUSER)
				return(CR.KO);
			return(CR.OK);
		}

		/// <summary>
		/// Fermeture LOAD OPTI par l 'interfaçage.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int FermerAppliServeur()
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_FERMERAPPLI)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_FermerAppli",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_FERMERAPPLI)
				return(CR.KO);

			return(CR.OK);
		}
		#endregion Connexions_Deconnexions

		/// <summary>
		/// Recupere la version du module LOAD Serveur.
		/// </summary>
		/// <param name="version">Version du serveur LOAD</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetVersion(ref string version)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();
			// version is reset to empty so that a failed call does not leave the caller's previous
			// value in place.
			version="";

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETVERSION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetVersion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETVERSION)
				return(CR.KO);
			version=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETVERSION__VERSION);
			return(CR.OK);
		}

		/// <summary>
		/// Recupere la liste des libelles necessaires a l 'aministrateur pour le parametrage des traductions.
		/// </summary>
		/// <param name="sep1">Separateur de libelles.</param>
		/// <param name="sep2">Separateur d'un libelle (champ libelle et champ traduction).</param>
		/// <param name="listeLibelles">Liste de libelles construites avec le separateurs 1 et 2.</param>
		public static int GetListeLibellesUser(string sep1,string sep2,ref string listeLibelles)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep1,N_LOAD_CHAMP_CS_GETLISTLIBELLESUSER__SEP1);
			messageCS.AjoutChampPlace(sep2,N_LOAD_CHAMP_CS_GETLISTLIBELLESUSER__SEP2);

			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTLIBELLESUSER)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeLibellesUser",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTLIBELLESUSER)
				return(CR.KO);
			listeLibelles=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTLIBELLESUSER__LISTE);
			return(CR.OK);
		}


		/// <summary>
		/// Recupere le message de notification de suite d'envoi (flag d'avancement, pourcentage..).
		/// </summary>
		/// <param name="message">En sortie message decrivant l'envoi.</param>
		/// <param name="flagEnvoiFini">En sortie, booleen (1) indique si l'envoi est fini ou (0) non fini.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetSuiteEnvoi(ref string message,ref int flagEnvoiFini)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			message="";
			// The flag is preset to 1, so a caller polling until the flag reaches 1 stops on a
			// failed exchange instead of looping forever.
			flagEnvoiFini=1;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GET_SUITE_ENVOI)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetSuiteEnvoi",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GET_SUITE_ENVOI)
				return(CR.KO);
			message=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GET_SUITE_ENVOI__SUITE_ENVOI);
			// int.Parse throws FormatException on a non-numeric flag. The exception is not caught
			// and reaches the caller.
			flagEnvoiFini=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GET_SUITE_ENVOI__FLAG_ENVOI_FINI));
			return(CR.OK);
		}

	
		/// <summary>
		/// Renvoi le nombre de camions charges en memoire.
		/// </summary>
		/// <param name="nbCamions">En sortie, nombre de camions charges en memoire.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetNbCamion(ref int nbCamions)
		{
			int retour=0;

				//Initialisation des parametres de sortie.
			nbCamions=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETNBCAMIONS)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetNbCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETNBCAMIONS)
				return(CR.KO);
			// int.Parse throws on a non-numeric count, and nbCamions then keeps the 0 set above.
			nbCamions=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETNBCAMIONS__NBCAMIONS));
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des camions KO.
		/// </summary>
		/// <param name="sep">Separateur de champs pour la liste des camions ko.</param>
		/// <param name="nbCamionsKO">En sortie, nombre de camions ko.</param>
		/// <param name="listeCamionsKO">En sortie, liste des camions ko construites avec le separateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeCamionsKO(string sep,ref int nbCamionsKO,ref string listeCamionsKO)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTCAMIONSKO__SEP);

			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTCAMIONSKO)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeCamionsKO",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTCAMIONSKO)
				return(CR.KO);
			// The count is parsed before the list is assigned, so a parse failure leaves
			// listeCamionsKO unchanged.
			nbCamionsKO=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTCAMIONSKO__NBCAMIONSKO));
			listeCamionsKO=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTCAMIONSKO__LISTCAMIONSKO);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des usines disponibles dans les fichiers camions du repertoire courant.
		/// </summary>
		/// <param name="sep">Separateur de champs pour la liste des usines.</param>
		/// <param name="listeUsines">En sortie, liste des usines.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeUsines(string sep,ref string listeUsines)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTUSINES__SEP);

			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTUSINES)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeUsines",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTUSINES)
				return(CR.KO);
			listeUsines=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTUSINES__LISTID);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des circuits d'une usine.
		/// </summary>
		/// <param name="usine">Usine dont on liste les circuits.</param>
		/// <param name="sep">Separateur de champs pour la liste des circuits.</param>
		/// <param name="listeCircuits">En sortie, liste des circuits construite avec le separateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeCircuits(string usine,string sep,ref string listeCircuits)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(usine,N_LOAD_CHAMP_CS_GETLISTCIRCUITS__USINE);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTCIRCUITS__SEP);

			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTCIRCUITS)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeCircuits",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTCIRCUITS)
				return(CR.KO);
			listeCircuits=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTCIRCUITS__LISTID);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des tournees d'un circuit.
		/// </summary>
		/// <param name="circuit">Circuit dont on liste les tournees.</param>
		/// <param name="sep">Separateur de champs pour la liste des tournees.</param>
		/// <param name="listeTourneesCircuit">En sortie, liste des tournees d'un circuit, construite avec le separateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeTourneesCircuit(string circuit,string sep,ref string listeTourneesCircuit)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(circuit,N_LOAD_CHAMP_CS_GETLISTTOURNEESCIRCUIT__CIRCUIT);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTTOURNEESCIRCUIT__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTTOURNEESCIRCUIT)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeTourneesCircuit",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTTOURNEESCIRCUIT)
				return(CR.KO);
			listeTourneesCircuit=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTTOURNEESCIRCUIT__TOURNEESCIRCUIT);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des dates de depart.
		/// </summary>
		/// <param name="sep">Separateur de champs pour la liste des dates de depart.</param>
		/// <param name="listeDatesDepart">En sortie, liste des dates de depations.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeDatesDepart(string sep,ref string listeDatesDepart)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTDATESDEPART__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTDATESDEPART)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeDatesDepart",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTDATESDEPART)
				return(CR.KO);
			listeDatesDepart=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTDATESDEPART__LISTDATESDEPART);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la liste des dates d'arrivee.
		/// </summary>
		/// <param name="sep">Separateur de champs pour la liste des dates d'arrivee.</param>
		/// <param name="listeDatesArrivee">En sortie, liste des dates d'arrivee.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeDatesArrivee(string sep,ref string listeDatesArrivee)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTDATESARRIVEE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTDATESARRIVEE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeDatesArrivee",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTDATESARRIVEE)
				return(CR.KO);
			listeDatesArrivee=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTDATESARRIVEE__LISTDATESARRIVEE);
			return(CR.OK);
		}


		/// <summary>
		/// Renvoi la liste des camions repondant aux criteres saisis (usine, circuit, tournee, dates).
		/// </summary>
		/// <param name="usine">Usine concernee.</param>
		/// <param name="circuit">Circuit concerne.</param>
		/// <param name="tournee">Tournee concernee.</param>
		/// <param name="dateDepartDebut">Date de depart debut (en chaine "yyyy/mm/dd").</param>
		/// <param name="dateDepartFin">Date de depart fin (en chaine "yyyy/mm/dd").</param>
		/// <param name="dateArriveeDebut">Date d'arrivee debut (en chaine "yyyy/mm/dd").</param>
		/// <param name="dateArriveeFin">Date d'arrivee fin (en chaine "yyyy/mm/dd").</param>
		/// <param name="sep">Separateur de champs pour la liste des camions.</param>
		/// <param name="listeCamions">En sortie, liste des camions construite avec le separateur.</param>
		/// <param name="nbCamions">En sortie, nombre de camions dans la liste.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeCamionsCircuitTourneeDates(string usine,string circuit,string tournee,string dateDepartDebut,string dateDepartFin,string dateArriveeDebut,string dateArriveeFin,string sep,ref string listeCamions,ref int nbCamions)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__SEP);
			messageCS.AjoutChampPlace(usine,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__USINE);
			messageCS.AjoutChampPlace(circuit,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__CIRCUIT);
			messageCS.AjoutChampPlace(tournee,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__TOURNEE);
			messageCS.AjoutChampPlace(dateDepartDebut,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEDEPARTDEBUT);
			messageCS.AjoutChampPlace(dateDepartFin,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEDEPARTFIN);
			messageCS.AjoutChampPlace(dateArriveeDebut,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEARRIVEEDEBUT);
			messageCS.AjoutChampPlace(dateArriveeFin,N_LOAD_CHAMP_CS_GETLISTCAMIONSCIRCUIT__DATEARRIVEEFIN);
			
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTCAMIONSCIRCUIT)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeCamionsCircuitTourneeDates",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTCAMIONSCIRCUIT)
				return(CR.KO);
			listeCamions=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTCAMIONSCIRCUIT__LISTCAMIONS);
			// The count is parsed after the list has been assigned, so a parse failure leaves
			// listeCamions already updated but nbCamions unchanged.
			nbCamions=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTCAMIONSCIRCUIT__NBCAMIONS));

			return(CR.OK);
		}

		/// <summary>
		/// Fonctions de reception de la liste des gares de destination, pour listage de codes couleurs par gare.
		/// </summary>
		/// <param name="identCamion">Ident camion concerne.</param>
		/// <param name="nbElts">En sortie, nombre des "elements" dans la liste.</param>
		/// <param name="listeDestinataires">En sortie, liste des eléments construite avec le séparateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeGaresDestinationPourLegende(string identCamion,string sep,out int nbElts,ref string listeDestinataires)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbElts=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeGaresDestinationPourLegende",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE)
				return(CR.KO);
			nbElts=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS));
			listeDestinataires=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE);
			return(CR.OK);
		}

		/// <summary>
		/// Fonction de reception de la liste des gares d'expedition, pour listage de codes couleurs par gare.
		/// </summary>
		/// <param name="identCamion">Ident camion concerne.</param>
		/// <param name="nbElts">En sortie, nombre des "elements" dans la liste.</param>
		/// <param name="listeGares">En sortie, liste des eléments construite avec le séparateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeGaresExpeditionPourLegende(string identCamion,string sep,out int nbElts,ref string listeGares)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbElts=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeGaresExpeditionPourLegende",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE)
				return(CR.KO);
			nbElts=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS));
			listeGares=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE);
			return(CR.OK);
		}

		/// <summary>
		/// Fonction de reception de la liste des dates de consommation, pour listage de codes couleurs par date.
		/// </summary>
		/// <param name="identCamion">Ident camion concerne.</param>
		/// <param name="nbElts">En sortie, nombre des "elements" dans la liste.</param>
		/// <param name="listeDates">En sortie, liste des eléments construite avec le séparateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListeDatesConsommationPourLegende(string identCamion,string sep,out int nbElts,ref string listeDates)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbElts=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeDatesConsommationPourLegende",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE)
				return(CR.KO);
			nbElts=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS));
			listeDates=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE);
			return(CR.OK);
		}

		/// <summary>
		/// Fonction de reception de la liste des types d'emballage, pour listage de codes couleurs par type d'emballage.
		/// </summary>
		/// <param name="identCamion">Ident camion concerne.</param>
		/// <param name="nbElts">En sortie, nombre des "elements" dans la liste.</param>
		/// <param name="listePackagingType">En sortie, liste des eléments construite avec le séparateur.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetListePackagingTypePourLegende(string identCamion,string sep,out int nbElts,ref string listePackagingType)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbElts=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListePackagingTypePourLegende",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE)
				return(CR.KO);
			nbElts=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS));
			listePackagingType=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE);
			return(CR.OK);
		}

		/// <summary>
		/// Sends the same three fields as the other legend calls to
		/// LOAD_GetListeFournisseursPourLegende, and expects the count at index 1 and the list at
		/// index 2.
		/// </summary>
		public static int GetListeFournisseursPourLegende(string identCamion,string sep,out int nbElts,ref string listeFournisseurs)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbElts=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__IDENTCAMION);
			messageCS.AjoutChampPlace(sep,N_LOAD_CHAMP_CS_GETLISTEPOURLEGENDE__SEP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETLISTEPOURLEGENDE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetListeFournisseursPourLegende",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETLISTEPOURLEGENDE)
				return(CR.KO);
			nbElts=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__NBELTS));
			listeFournisseurs=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETLISTEPOURLEGENDE__LISTE);
			return(CR.OK);
		}


		/// <summary>
		/// Selectionne un camion courant en vue de disposer des méthodes de calcul ensuite.
		/// </summary>
		/// <param name="identCamion">Ident camion comprenant usine + circuit + tournee.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int SelectionnerCamionCourant(string identCamion)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_SELECTIONNERCAMIONCOURANT__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_SELECTIONNERCAMIONCOURANT)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_SelectionnerCamionCourant",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_SELECTIONNERCAMIONCOURANT)
				return(CR.KO);
			return(CR.OK);
		}


		/// <summary>
		/// Deselectionne le camion courant.
		/// </summary>
		/// <param name="identCamion">Identifiant du camion concernee.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int DeselectionnerCamionCourant(string identCamion)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_DESELECTIONNERCAMIONCOURANT__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_DESELECTIONNERCAMIONCOURANT)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_DeselectionnerCamionCourant",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_DESELECTIONNERCAMIONCOURANT)
				return(CR.KO);
			return(CR.OK);

		}

		/// <summary>
        /// Renvoi les infos principales sur le camion courant.
		/// </summary>
		/// <param name="identCamion">Identifiant du camion concerne.</param>
		/// <param name="infosCamion">En sortie, infos du camion.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetInfosCamion(string identCamion,ref InfosCamion infosCamion)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETINFOSCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETINFOSCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetInfosCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETINFOSCAMION)
				return(CR.KO);
			infosCamion.circuit=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__CIRCUIT);
			infosCamion.tournee=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__TOURNEE);
			// The dimensions, xMax, the maximum allowed weight and the three centre-of-gravity
			// coordinates must be whole numbers, since int.Parse throws on "12.5". Only the total
			// weight goes through ClassUtils.doubleParse.
			infosCamion.longueurCamion=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__LONGUEUR));
			infosCamion.largeurCamion=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__LARGEUR));
			infosCamion.hauteurCamion=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__HAUTEUR));
			infosCamion.xMax=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__XMAX));
			infosCamion.poidsTotalCamion=ClassUtils.doubleParse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__POIDSTOTAL));
			infosCamion.poidsMaxAutorise=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__POIDSMAXAUTORISE));
			infosCamion.xCentreDeGravite=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__XCENTREGRAVITE));
			infosCamion.yCentreDeGravite=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__YCENTREGRAVITE));
			infosCamion.zCentreDeGravite=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__ZCENTREGRAVITE));
			infosCamion.dateHeureDepart=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__DATEHEUREDEPART);
			infosCamion.dateHeureArrivee=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__DATEHEUREARRIVEE);
			// Throws IndexOutOfRangeException if the field is empty.
			infosCamion.cAvecAnos=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMION__AVECANOS)[0];
			return(CR.OK);
		}



		#region Calcul_Infos_Camion
		/// <summary>
		/// Lance le calcul pour l'affichage des vues camion.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
        public static int CalculVuesRectangle(string identCamion,int hauteurVueDessus)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",hauteurVueDessus),N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__HAUTEURVUEDESSUS);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_CALCULVUESRECTANGLE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_CalculVuesRectangle",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_CALCULVUESRECTANGLE)
				return(CR.KO);
			return(CR.OK);
		}

		/// <summary>
		/// Lance le calcul pour l'affichage des vues camion.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
        public static int CalculVuesRectangleUserGlobal(string identCamion, int hauteurVueDessus)
        {
            int retour = 0;

            //Initialisation des zones de message.
            messageCS.Clear();
            messageSC.Clear();

            //Construction du message client-serveur specifique a la fonction.
            messageCS.AjoutChampPlace(AppConst.S_USER_GLOBAL, N_LOAD_CHAMP_CS_USERNAME);
            messageCS.AjoutChampPlace(identCamion, N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__IDENTCAMION);
            messageCS.AjoutChampPlace(string.Format("{0:d}", hauteurVueDessus), N_LOAD_CHAMP_CS_CALCULVUESRECTANGLE__HAUTEURVUEDESSUS);
            if (messageCS.Count() != N_LOAD_NB_CHAMPS_CS_CALCULVUESRECTANGLE)
                return (CR.KO);

            //Envoi du message client-serveur / reception du message serveur-client.
            retour = envoiMessage("LOAD_CalculVuesRectangle", ref messageCS, ref messageSC);
            if (retour != CR.OK)
                return (CR.KO);

            //Decodage du message serveur-client specifique aux donnees de la fonction.
            if (messageSC.Count() != N_LOAD_NB_CHAMPS_SC_CALCULVUESRECTANGLE)
                return (CR.KO);
            return (CR.OK);
        }


		/// <summary>
		/// Renvoi la clip d'infos camion.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipInfosCamion(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPINFOSCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPINFOSCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipInfosCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPINFOSCAMION)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOSCAMION__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip de contenue camion.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipContenuCamion(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPCONTENUCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPCONTENUCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipContenuCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPCONTENUCAMION)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMION__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip d'infos camion version Pdf.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipContenuCamionPdf(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPCONTENUCAMIONPDF__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPCONTENUCAMIONPDF)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipContenuCamionPdf",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPCONTENUCAMIONPDF)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCONTENUCAMIONPDF__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip poids par tranches d'infos camion.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipTranchesPoidsCamion(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPTRANCHESPOIDSCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPTRANCHESPOIDSCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipTranchesPoidsCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPTRANCHESPOIDSCAMION)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip poids par tranches d'infos camion pour la partie des piles lues.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipTranchesPoidsCamionLues(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPTRANCHESPOIDSCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPTRANCHESPOIDSCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipTranchesPoidsCamionLues",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPTRANCHESPOIDSCAMION)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRANCHESPOIDSCAMION__CLIP);
			return(CR.OK);
		}


		/// <summary>
		/// Renvoi la clip de repartition poids essieux d'infos camion.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipChargesEssieuxCamion(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPCHARGEESSIEUXCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPCHARGEESSIEUXCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipChargesEssieuxCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPCHARGEESSIEUXCAMION)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPCHARGEESSIEUXCAMION__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip d'infos pile.
		/// </summary>
		/// <param name="idVue">Id de la pile.</param>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipInfoPile(string identCamion,int idVue,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPINFOPILE__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",idVue),N_LOAD_CHAMP_CS_GETCLIPINFOPILE__IDVUE);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPINFOPILE)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipInfoPile",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPINFOPILE)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOPILE__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOPILE__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOPILE__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip de rectangle de pile en colis origine.
		/// </summary>
		/// <param name="identCamion">Identif du camion correspondant.</param>
		/// <param name="idVue">Id de la pile.</param>
		/// <param name="mode2D">Mode de rendu '2' : On voit de cote '3' : On voit de dessus.</param>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipRectBloc(string identCamion,int idVue,char mode2D,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",idVue),N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__IDVUE);
			messageCS.AjoutChampPlace(string.Format("{0:c}",mode2D),N_LOAD_CHAMP_CS_GETCLIPRECTBLOC__MODE2D);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPRECTBLOC)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipRectBloc",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPRECTBLOC)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTBLOC__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip de rectangle de pile en code lisibilite de déchargement.
		/// </summary>
		/// <param name="identCamion">Identif du camion correspondant.</param>
		/// <param name="idVue">Id de la pile.</param>
		/// <param name="mode2D">Mode de rendu '2' : On voit de cote '3' : On voit de dessus.</param>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipRectDL(string identCamion,int idVue,char mode2D,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPRECTDL__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",idVue),N_LOAD_CHAMP_CS_GETCLIPRECTDL__IDVUE);
			messageCS.AjoutChampPlace(string.Format("{0:c}",mode2D),N_LOAD_CHAMP_CS_GETCLIPRECTDL__MODE2D);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPRECTDL)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipRectDL",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPRECTDL)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTDL__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTDL__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPRECTDL__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Récupère la clip du camion visualise, en commandant les valeurs de tailles max impliquant l'arborescence retournée.
		/// </summary>
		public static int GetInfosDessin(string identCamion,string sepLigne,string sepCol,int tailleMax,out string clip,out char cDepassement)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			cDepassement='0';
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETINFOSDESSIN__IDENTCAMION);
			messageCS.AjoutChampPlace(sepLigne,N_LOAD_CHAMP_CS_GETINFOSDESSIN__SEPLIGNE);
			messageCS.AjoutChampPlace(sepCol,N_LOAD_CHAMP_CS_GETINFOSDESSIN__SEPCOL);
			messageCS.AjoutChampPlace(string.Format("{0:d}",tailleMax),N_LOAD_CHAMP_CS_GETINFOSDESSIN__TAILLEMAX);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETINFOSDESSIN)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetInfosDessin",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETINFOSDESSIN)
				return(CR.KO);
			// The flag is read before the clip, so an empty flag field throws and leaves clip as
			// "".
			cDepassement=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSDESSIN__FLAG_DEPASSEMENT)[0];
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSDESSIN__CLIP);
			return(CR.OK);
		}
		#endregion Calcul_Infos_Camion


		/// <summary>
		/// Remet la rotation du camion en "marche arrière".
		/// </summary>
		public static int ResetRotationCamion(string identCamion)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_RESETROTATIONCAMION__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_RESETROTATIONCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_ResetRotationCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_RESETROTATIONCAMION)
				return(CR.KO);
			return(CR.OK);
		}


		/// <summary>
		/// Applique une rotation (en degres sur X, Y et Z) au camion.
		/// </summary>
		public static int AppliquerRotationSurCamion(string identCamion,int degreX,int degreY,int degreZ)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",degreX),N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREX);
			messageCS.AjoutChampPlace(string.Format("{0:d}",degreY),N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREY);
			messageCS.AjoutChampPlace(string.Format("{0:d}",degreZ),N_LOAD_CHAMP_CS_APPLIQUERROTATIONSURCAMION__DEGREZ);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_APPLIQUERROTATIONSURCAMION)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_AppliquerRotationSurCamion",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_APPLIQUERROTATIONSURCAMION)
				return(CR.KO);
			return(CR.OK);
		}

		/// <summary>
		/// Récupère la clip du camion visualise, en commandant les valeurs de tailles max impliquant l'arborescence retournée.
		/// </summary>
		public static int GetInfosDessin3D(string identCamion,string sepLigne,string sepInfos,string sepCoord,int tailleMax,out string clip,out char cDepassement)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			cDepassement='0';
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__IDENTCAMION);
			messageCS.AjoutChampPlace(sepLigne,N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPLIGNE);
			messageCS.AjoutChampPlace(sepInfos,N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPINFOS);
			messageCS.AjoutChampPlace(sepCoord,N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__SEPCOORDONNEES);
			messageCS.AjoutChampPlace(string.Format("{0:d}",tailleMax),N_LOAD_CHAMP_CS_GETINFOSDESSIN3D__TAILLEMAX);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETINFOSDESSIN3D)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetInfosDessin3D",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETINFOSDESSIN3D)
				return(CR.KO);
			cDepassement=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSDESSIN3D__FLAG_DEPASSEMENT)[0];
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSDESSIN3D__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Calcul des rangs des piles pour affichage en 3D.
		/// </summary>
		/// <param name="identCamion">Identif du camion concerne.</param>
		public static int CalculRangsAffichage3DPiles(string identCamion)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_CALCULRANGS3DPILES__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_CALCULRANGS3DPILES)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_CalculRangsAffichage3DPiles",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_CALCULRANGS3DPILES)
				return(CR.KO);
			return(CR.OK);
		}

		/// <summary>
		/// Calcul les vues isométriques  pour affichage des cubes en 3D.
		/// </summary>
		/// <param name="identCamion">Identif du camion concerne.</param>
		/// <param name="hauteurVueDessus">Hauteur de la zone de vision sur le camion.</param>
		public static int CalculCubes3D(string identCamion,int hauteurVueDessus)
		{
			int retour=0;

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_CALCULCUBES3D__IDENTCAMION);
			messageCS.AjoutChampPlace(string.Format("{0:d}",hauteurVueDessus),N_LOAD_CHAMP_CS_CALCULCUBES3D__HAUTEURVUEDESSUS);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_CALCULCUBES3D)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_CalculCubes3D",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_CALCULCUBES3D)
				return(CR.KO);
			return(CR.OK);
		}

		/// <summary>
		/// Gere la recuperation de la date heure du jour.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetDateHeureDuJour(out string dateDuJour,out string heureDuJour)
		{
			int retour=0;

			//initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();
			dateDuJour="";
			heureDuJour="";

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETDATEHEUREDUJOUR)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetDateHeureDuJour",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETDATEHEUREDUJOUR)
				return(CR.KO);
			// Both values are passed on as the engine sent them, with no date parsing here.
			dateDuJour=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETDATEHEUREDUJOUR__DATE);
			heureDuJour=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETDATEHEUREDUJOUR__HEURE);
			return(CR.OK);
		}

		/// <summary>
		/// Gere la recuperation de la date du dernier calcul recu.
		/// </summary>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetDateCalcul(out string dateCalcul)
		{
			int retour=0;

			//initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();
			dateCalcul="";

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETDATECALCUL)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetDateCalcul",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETDATECALCUL)
				return(CR.KO);
			dateCalcul=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETDATECALCUL__DATE);
			return(CR.OK);
		}


		/// <summary>
		/// Renvoi la clip des piles du camion regroupees par "envoi".
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipPilesCamionEnvoi(string identCamion,string compteExp,string siteExp,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__IDENTCAMION);
			messageCS.AjoutChampPlace(compteExp,N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__COMPTEEXP);
			messageCS.AjoutChampPlace(siteExp,N_LOAD_CHAMP_CS_GETCLIPPILESCAMIONENVOI__SITEEXP);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPPILESCAMIONENVOI)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipPilesCamionEnvoi",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPPILESCAMIONENVOI)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPPILESCAMIONENVOI__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip des expediteurs du camion.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipExpediteurs(string identCamion,out int nbRows,out int nbCols, ref string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPEXPEDITEURS__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPEXPEDITEURS)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipExpediteurs",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPEXPEDITEURS)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPEXPEDITEURS__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip d'infos camion pour les envois.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipInfoCamionEnvoi(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPINFOCAMIONENVOI__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPINFOCAMIONENVOI)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipInfoCamionEnvoi",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPINFOCAMIONENVOI)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPINFOCAMIONENVOI__CLIP);
			return(CR.OK);
		}

		/// <summary>
		/// Renvoi la clip d'infos camion pour les envois.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="clip">En sortie, saisissement de la clip.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetClipTrajetCamionEnvoi(string identCamion,out int nbRows,out int nbCols, out string clip)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			clip="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETCLIPTRAJETCAMIONENVOI__IDENTCAMION);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETCLIPTRAJETCAMIONENVOI)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetClipTrajetCamionEnvoi",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETCLIPTRAJETCAMIONENVOI)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__NBCOLS));
			clip=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETCLIPTRAJETCAMIONENVOI__CLIP);
			return(CR.OK);
		}


		/// <summary>
		/// Renvoi la chaine d'infos des banderoles Exp/Dest, triée comme l'algorithme de tri des piles.
		/// </summary>
		/// <param name="nbRows">En sortie, nombre de lignes dans la clip.</param>
		/// <param name="nbCols">En sortie, nombre de colonnes dans la clip.</param>
		/// <param name="strInfos">En sortie, chaine d'infos.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetInfosCamionEnvoiExpDest(string identCamion,string compteExp,string siteExp,string sepExpDest,string sepChamp,string sepLigne,string sepCol,out int nbRows,out int nbCols, out string strInfos)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			nbRows=0;
			nbCols=0;
			strInfos="";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			messageCS.AjoutChampPlace(identCamion,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__IDENTCAMION);
			messageCS.AjoutChampPlace(compteExp,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__COMPTEEXP);
			messageCS.AjoutChampPlace(siteExp,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SITEEXP);
			messageCS.AjoutChampPlace(sepExpDest,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPEXPDEST);
			messageCS.AjoutChampPlace(sepChamp,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPCHAMP);
			messageCS.AjoutChampPlace(sepLigne,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPLIGNE);
			messageCS.AjoutChampPlace(sepCol,N_LOAD_CHAMP_CS_GETINFOSCAMIONENVOIEXPDEST__SEPCOL);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETINFOSCAMIONENVOIEXPDEST)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetInfosCamionEnvoiExpDest",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETINFOSCAMIONENVOIEXPDEST)
				return(CR.KO);
			nbRows=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__NBROWS));
			nbCols=int.Parse(messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__NBCOLS));
			strInfos=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETINFOSCAMIONENVOIEXPDEST__STRINFOS);
			return(CR.OK);
		}
		

		/// <summary>
		/// Renvoi le chemin du repertoire contenant les pdf produits.
		/// </summary>
		/// <param name="path">En sortie, chemin du repertoire des pdf.</param>
		/// <returns>1 si OK, -1 sinon.</returns>
		public static int GetPathRepertoireFichiersPdf(out string path)
		{
			int retour=0;

			//Initialisation des parametres de sortie.
			path=".\\";

			//Initialisation des zones de message.
			messageCS.Clear();
			messageSC.Clear();

			//Construction du message client-serveur specifique a la fonction.
			messageCS.AjoutChampPlace(Globals.user,N_LOAD_CHAMP_CS_USERNAME);
			if (messageCS.Count()!=N_LOAD_NB_CHAMPS_CS_GETPATHREPERTOIRE_FICHIERSPDF)
				return(CR.KO);

			//Envoi du message client-serveur / reception du message serveur-client.
			retour=envoiMessage("LOAD_GetPathRepertoireFichiersPdf",ref messageCS,ref messageSC);
			if (retour!=CR.OK)
				return(CR.KO);

			//Decodage du message serveur-client specifique aux donnees de la fonction.
			if (messageSC.Count()!=N_LOAD_NB_CHAMPS_SC_GETPATHREPERTOIRE_FICHIERSPDF)
				return(CR.KO);
			path=messageSC.GetChampPlace(N_LOAD_CHAMP_SC_GETPATHREPERTOIRE_FICHIERSPDF__PATH);
			return(CR.OK);
		}

	}
}
