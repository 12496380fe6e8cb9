/*
 * Identifiers for labels read from the database dictionary, plus a small id/value class for one
 * label. Each constant in idLibelles is a key string, and code such as VueInfosPile passes keys of
 * this form to Globals.getLibelle to get the displayed text.
 */
using System;
using System.Windows.Forms;

namespace EvnoTo
{
	/// <summary>
	/// Every value is its constant's name without the S_ prefix, except at S_ID_LIB_QUITTER;
	/// because the members are const, their values are compiled into each place that uses them, so
	/// changing one needs those places rebuilt.
	/// </summary>
	class idLibelles
	{
		// identifiant des libelles issus du dictionnaire en base
		public const string S_ID_FONC_MENU 				= "ID_FONC_MENU";
		/// <summary>
		/// Nothing in this class checks that a key is present in the dictionary; a wrong value
		/// still compiles and is only caught, if at all, when the label is looked up at run time.
		/// </summary>
		public const string S_ID_FONC_CONSULTATION_UNITAIRE 			= "ID_FONC_CONSULTATION_UNITAIRE";
		/// <summary>
		/// Its value carries the ID_FONC_ prefix, like the two keys above, not the ID_LIB_ prefix
		/// of its name; the lookup uses the value, so the dictionary entry must be stored under
		/// ID_FONC_QUITTER.
		/// </summary>
		public const string S_ID_LIB_QUITTER 				= "ID_FONC_QUITTER";
		public const string S_ID_LIB_AFFICHER_CODES 		= "ID_LIB_AFFICHER_CODES";
		public const string S_ID_LIB_AIDE 					= "ID_LIB_AIDE";
		public const string S_ID_LIB_AIDE_VUE3D 			= "ID_LIB_AIDE_VUE3D";
		public const string S_ID_LIB_ANNULER 				= "ID_LIB_ANNULER";
		public const string S_ID_LIB_BOIS 					= "ID_LIB_BOIS";
		public const string S_ID_LIB_CAMION_KO 				= "ID_LIB_CAMION_KO";
		public const string S_ID_LIB_CARTON 				= "ID_LIB_CARTON" ;
		public const string S_ID_LIB_CLEAN_DRAW 			= "ID_LIB_CLEAN_DRAW";
		public const string S_ID_LIB_CENTRER 				= "ID_LIB_CENTRER";
		public const string S_ID_LIB_DENSITE 				= "ID_LIB_DENSITE" ;
		public const string S_ID_LIB_DESSIN_MOINS 			= "ID_LIB_DESSIN_MOINS";
		public const string S_ID_LIB_DESSIN_PLUS 			= "ID_LIB_DESSIN_PLUS";
		public const string S_ID_LIB_DIMENSIONS_L_l_H 		= "ID_LIB_DIMENSIONS_L_l_H";
		public const string S_ID_LIB_DIMENSIONS_UT 			= "ID_LIB_DIMENSIONS_UT";
		public const string S_ID_LIB_FERMER 				= "ID_LIB_FERMER";
		public const string S_ID_LIB_FILL_DRAW 				= "ID_LIB_FILL_DRAW";
		public const string S_ID_LIB_INFOS_BLOC 			= "ID_LIB_INFOS_BLOC";
		public const string S_ID_LIB_INFOS_CAMION 			= "ID_LIB_INFOS_CAMION";
		public const string S_ID_LIB_INFOS_CAMIONS 			= "ID_LIB_INFOS_CAMIONS";
		/// <summary>
		/// VueInfosPile writes this key as the literal "ID_LIB_INFOS_PILE" instead of using the
		/// constant, so changing the value here would not change that window's title lookup.
		/// </summary>
		public const string S_ID_LIB_INFOS_PILE 			= "ID_LIB_INFOS_PILE";
		public const string S_ID_LIB_LARGEUR 				= "ID_LIB_LARGEUR";
		public const string S_ID_LIB_LONGUEUR 				= "ID_LIB_LONGUEUR";
		public const string S_ID_LIB_METAL 					= "ID_LIB_METAL";
		public const string S_ID_LIB_MODE_AFFICHAGE 		= "ID_LIB_MODE_AFFICHAGE";
		public const string S_ID_LIB_MOINS 					= "ID_LIB_MOINS";
		public const string S_ID_LIB_MOINS_MOINS 			= "ID_LIB_MOINS_MOINS";
		public const string S_ID_LIB_MULTI_HAUTEUR_UC 		= "ID_LIB_MULTI_HAUTEUR_UC";
		public const string S_ID_LIB_NATURE_EMBALLAGE 		= "ID_LIB_NATURE_EMBALLAGE";
		public const string S_ID_LIB_OK 					= "ID_LIB_OK"; 
		public const string S_ID_LIB_PILE 					= "ID_LIB_PILE"; 
		public const string S_ID_LIB_PLASTIQUE 				= "ID_LIB_PLASTIQUE"; 
		public const string S_ID_LIB_PLUS 					= "ID_LIB_PLUS";
		public const string S_ID_LIB_PLUS_PLUS 				= "ID_LIB_PLUS_PLUS";
		public const string S_ID_LIB_POIDS_KG 				= "ID_LIB_POIDS_KG";
		public const string S_ID_LIB_POIDS_TOTAL_KG 		= "ID_LIB_POIDS_TOTAL_KG";
		public const string S_ID_LIB_RESET_ANGLES 			= "ID_LIB_RESET_ANGLES";
		public const string S_ID_LIB_RESIZE 				= "ID_LIB_RESIZE";
		public const string S_ID_LIB_LEGENDE 				= "ID_LIB_LEGENDE";
		public const string S_ID_LIB_SELECTION_AFFICHAGE 	= "ID_LIB_SELECTION_AFFICHAGE";
		public const string S_ID_LIB_TITRE_DIMENSIONS 		= "ID_LIB_TITRE_DIMENSIONS";
		public const string S_ID_LIB_TITRE_POIDS_TOTAL 		= "ID_LIB_TITRE_POIDS_TOTAL";
		public const string S_ID_LIB_UC_UCM 				= "ID_LIB_UC_UCM";
		public const string S_ID_LIB_VALIDER 				= "ID_LIB_VALIDER";
		public const string S_ID_LIB_VOLUME_TOTAL_M3 		= "ID_LIB_VOLUME_TOTAL_M3";
		public const string S_ID_LIB_VUE_3D 				= "ID_LIB_VUE_3D";
		public const string S_ID_LIB_VUE_CAMIONS 			= "ID_LIB_VUE_CAMIONS";
		public const string S_ID_LIB_VUE_SAISIE_TEXTE 		= "ID_LIB_VUE_SAISIE_TEXTE";
		public const string S_ID_LIB_ZOOM_MOINS 			= "ID_LIB_ZOOM_MOINS";
		public const string S_ID_LIB_ZOOM_PLUS 				= "ID_LIB_ZOOM_PLUS";
		public const string S_ID_LIB_LIAISONS_IT 			= "ID_LIB_LIAISONS_IT";
		public const string S_ID_LIB_PDF 					= "ID_LIB_PDF";
		public const string S_ID_LIB_PARAMETRAGE_ENVOI 		= "ID_LIB_PARAMETRAGE_ENVOI";
		public const string S_ID_LIB_VUE_ENVOI 				= "ID_LIB_VUE_ENVOI";
		public const string S_ID_LIB_MESSAGE_PB_GENERATION_PDF = "ID_LIB_MESSAGE_PB_GENERATION_PDF";
		public const string S_ID_LIB_MESSAGE_SELECTIONNEZ_UN_FOURNISSEUR = "ID_LIB_MESSAGE_SELECTIONNEZ_UN_FOURNISSEUR";
		public const string S_ID_LIB_MESSAGE_FERMER_PDF_EN_COURS = "ID_LIB_MESSAGE_FERMER_PDF_EN_COURS";
		public const string S_ID_LIB_TOUS_EXPEDITEURS 		= "ID_LIB_TOUS_EXPEDITEURS";
		public const string S_ID_LIB_AFFICHER_LE_PLAN 		= "ID_LIB_AFFICHER_LE_PLAN";
		public const string S_ID_LIB_VUE_PARAMETRAGE_PLAN 	= "ID_LIB_VUE_PARAMETRAGE_PLAN";
		public const string S_ID_LIB_TITRE_CIRCUIT 			= "ID_LIB_TITRE_CIRCUIT";
		public const string S_ID_LIB_TITRE_DATE 			= "ID_LIB_TITRE_DATE";
		public const string S_ID_LIB_TITRE_IT 				= "ID_LIB_TITRE_IT";
		public const string S_ID_LIB_TITRE_METRAGE 			= "ID_LIB_TITRE_METRAGE";
		public const string S_ID_LIB_TITRE_PLAN_CHARGEMENT 	= "ID_LIB_TITRE_PLAN_CHARGEMENT";
		public const string S_ID_LIB_TITRE_TOURNEE 			= "ID_LIB_TITRE_TOURNEE";
		public const string S_ID_LIB_TITRE_USER 			= "ID_LIB_TITRE_USER";
		public const string S_ID_LIB_MESSAGE_PB_DECODAGE_REGLES = "ID_LIB_MESSAGE_PB_DECODAGE_REGLES";
		public const string S_ID_LIB_EXPEDITEUR		 		= "ID_LIB_EXPEDITEUR";
		public const string S_ID_LIB_DESTINATAIRE	 		= "ID_LIB_DESTINATAIRE";
		public const string S_ID_LIB_DEPART			 		= "ID_LIB_DEPART";
		public const string S_ID_LIB_ARRIVEE		 		= "ID_LIB_ARRIVEE";
		public const string S_ID_LIB_MESSAGE_CAMION_TROP_GRAND	= "ID_LIB_MESSAGE_CAMION_TROP_GRAND";
		public const string S_ID_LIB_MESSAGE_CONNEXION_IMPOSSIBLE = "ID_LIB_MESSAGE_CONNEXION_IMPOSSIBLE";
		public const string S_ID_LIB_MESSAGE_DEJA_CONNECTE 	= "ID_LIB_MESSAGE_DEJA_CONNECTE";
		public const string S_ID_LIB_MESSAGE_DEPASSEMENT_POIDS_AUTORISE = "ID_LIB_MESSAGE_DEPASSEMENT_POIDS_AUTORISE";
		public const string S_ID_LIB_MESSAGE_ERREUR_DECODAGE = "ID_LIB_MESSAGE_ERREUR_DECODAGE";
		/// <summary>
		/// This key and the next differ only by their NB_COLS and NB_LIGNES endings; each is a
		/// separate dictionary entry and needs its own text.
		/// </summary>
		public const string S_ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS = "ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_COLS";
		public const string S_ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES = "ID_LIB_MESSAGE_ERREUR_DECODAGE_GRID_NB_LIGNES";
		public const string S_ID_LIB_MESSAGE_PB_DECODAGE_DESSIN = "ID_LIB_MESSAGE_PB_DECODAGE_DESSIN";

	}

	/// <summary>
	/// classe de base permettant l'acces aux libellés issus de la base de données
	/// </summary>
	class libelle
	{
		/// <summary>
		/// Key of the entry, in the same form as the idLibelles values; starts as an empty string,
		/// not null.
		/// </summary>
		public String id = "" ;
		/// <summary>
		/// Text stored for that key; also empty rather than null on a new instance, so reading it
		/// needs no null check.
		/// </summary>
		public String value = "" ;
	}
}
